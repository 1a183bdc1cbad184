using System;
using System.Collections.Generic;
using Npgsql;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Funcoes;

namespace Repositorio.DAL.Funcoes
{
    /// <summary>
    /// Calls fnc_documentoeletronicolote_documento_processar_acao on the caller's context (and transaction).
    /// </summary>
    public class fnc_documentoeletronicolote_documento_processar_acaoFuncao : IDisposable
    {
        private readonly ContextoDados contexto;

        public fnc_documentoeletronicolote_documento_processar_acaoFuncao(ContextoDados pContexto)
        {
            contexto = pContexto;
        }

        /// <summary>Follow-up of an authorized document of the batch.</summary>
        public fnc_documentoeletronicolote_documento_processar_acao Executar(int tipodocumento, int grupo, int empresa, int filial, int unidade, int diferenciadornumero, int serie, int numero, string uf, long numerolote, string chaveacesso)
        {
            return contexto.Consultar<fnc_documentoeletronicolote_documento_processar_acao>(
                "select * from fnc_documentoeletronicolote_documento_processar_acao(@tipodocumento::integer, @grupo::integer, @empresa::integer, @filial::integer, @unidade::integer, @diferenciadornumero::integer, @serie::integer, @numero::integer, @uf::varchar, @numerolote::bigint, @chaveacesso::varchar)",
                new NpgsqlParameter("tipodocumento", (object)tipodocumento ?? DBNull.Value),
                new NpgsqlParameter("grupo", (object)grupo ?? DBNull.Value),
                new NpgsqlParameter("empresa", (object)empresa ?? DBNull.Value),
                new NpgsqlParameter("filial", (object)filial ?? DBNull.Value),
                new NpgsqlParameter("unidade", (object)unidade ?? DBNull.Value),
                new NpgsqlParameter("diferenciadornumero", (object)diferenciadornumero ?? DBNull.Value),
                new NpgsqlParameter("serie", (object)serie ?? DBNull.Value),
                new NpgsqlParameter("numero", (object)numero ?? DBNull.Value),
                new NpgsqlParameter("uf", (object)uf ?? DBNull.Value),
                new NpgsqlParameter("numerolote", (object)numerolote ?? DBNull.Value),
                new NpgsqlParameter("chaveacesso", (object)chaveacesso ?? DBNull.Value))[0];
        }

        /// <summary>The context belongs to the caller's transaction, which disposes it.</summary>
        public void Dispose() { }
    }
}
