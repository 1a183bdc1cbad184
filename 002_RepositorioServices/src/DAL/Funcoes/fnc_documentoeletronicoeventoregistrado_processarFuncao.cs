using System;
using System.Collections.Generic;
using Npgsql;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Funcoes;

namespace Repositorio.DAL.Funcoes
{
    /// <summary>
    /// Calls fnc_documentoeletronicoeventoregistrado_processar on the caller's context (and transaction).
    /// </summary>
    public class fnc_documentoeletronicoeventoregistrado_processarFuncao : IDisposable
    {
        private readonly ContextoDados contexto;

        public fnc_documentoeletronicoeventoregistrado_processarFuncao(ContextoDados pContexto)
        {
            contexto = pContexto;
        }

        /// <summary>Operation "I": registers the event for the document (and the batch that carries it).</summary>
        public fnc_documentoeletronicoeventoregistrado_processar Executar(string operacao, int tipodocumento, int grupo, int empresa, int filial, int unidade, int diferenciadornumero, int serie, int numero, string cnpjcpfcodigo, int origem, int usuario, int evento, string justificativa, int situacao, int? ambiente, DateTime? dhregevento, int? nseqevento, string idevento, envFncDocEleEventoRegCamposAdicionais camposAdicionais)
        {
            return contexto.Consultar<fnc_documentoeletronicoeventoregistrado_processar>(
                "select * from fnc_documentoeletronicoeventoregistrado_processar(@operacao::varchar, @tipodocumento::integer, @grupo::integer, @empresa::integer, @filial::integer, @unidade::integer, @diferenciadornumero::integer, @serie::integer, @numero::integer, @cnpjcpfcodigo::varchar, @origem::integer, @usuario::integer, @evento::integer, @justificativa::varchar, @situacao::integer, @ambiente::integer, @dhregevento::timestamp, @nseqevento::integer, @idevento::varchar, @numeroprotocolo::bigint, @descricaostatusresposta::varchar)",
                new NpgsqlParameter("operacao", (object)operacao ?? DBNull.Value),
                new NpgsqlParameter("tipodocumento", (object)tipodocumento ?? DBNull.Value),
                new NpgsqlParameter("grupo", (object)grupo ?? DBNull.Value),
                new NpgsqlParameter("empresa", (object)empresa ?? DBNull.Value),
                new NpgsqlParameter("filial", (object)filial ?? DBNull.Value),
                new NpgsqlParameter("unidade", (object)unidade ?? DBNull.Value),
                new NpgsqlParameter("diferenciadornumero", (object)diferenciadornumero ?? DBNull.Value),
                new NpgsqlParameter("serie", (object)serie ?? DBNull.Value),
                new NpgsqlParameter("numero", (object)numero ?? DBNull.Value),
                new NpgsqlParameter("cnpjcpfcodigo", (object)cnpjcpfcodigo ?? DBNull.Value),
                new NpgsqlParameter("origem", (object)origem ?? DBNull.Value),
                new NpgsqlParameter("usuario", (object)usuario ?? DBNull.Value),
                new NpgsqlParameter("evento", (object)evento ?? DBNull.Value),
                new NpgsqlParameter("justificativa", (object)justificativa ?? DBNull.Value),
                new NpgsqlParameter("situacao", (object)situacao ?? DBNull.Value),
                new NpgsqlParameter("ambiente", (object)ambiente ?? DBNull.Value),
                new NpgsqlParameter("dhregevento", (object)dhregevento ?? DBNull.Value),
                new NpgsqlParameter("nseqevento", (object)nseqevento ?? DBNull.Value),
                new NpgsqlParameter("idevento", (object)idevento ?? DBNull.Value),
                new NpgsqlParameter("numeroprotocolo", (object)camposAdicionais?.numeroprotocolo ?? DBNull.Value),
                new NpgsqlParameter("descricaostatusresposta", (object)camposAdicionais?.descricaostatusresposta ?? DBNull.Value))[0];
        }

        /// <summary>The context belongs to the caller's transaction, which disposes it.</summary>
        public void Dispose() { }
    }
}
