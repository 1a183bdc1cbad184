using System;
using System.Collections.Generic;
using Npgsql;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Funcoes;

namespace Repositorio.DAL.Funcoes
{
    /// <summary>
    /// Calls fnc_documentoeletronicolote_processar_retornows on the caller's context (and transaction).
    /// </summary>
    public class fnc_documentoeletronicolote_processar_retornowsFuncao : IDisposable
    {
        private readonly ContextoDados contexto;

        public fnc_documentoeletronicolote_processar_retornowsFuncao(ContextoDados pContexto)
        {
            contexto = pContexto;
        }

        /// <summary>Records the tax authority's return on the batch, its documents or its event.</summary>
        public fnc_documentoeletronicolote_processar_retornows Executar(int grupo, int empresa, string uf, int tipodocumento, long numerolote, string chcte, int cstatlote, string xmotivolote, DateTime? dhrecbto, int? cstat, string xmotivo, long? nprot, string digval, string procstatusxml, string xmlretornoprocessamento)
        {
            return contexto.Consultar<fnc_documentoeletronicolote_processar_retornows>(
                "select * from fnc_documentoeletronicolote_processar_retornows(@grupo::integer, @empresa::integer, @uf::varchar, @tipodocumento::integer, @numerolote::bigint, @chcte::varchar, @cstatlote::integer, @xmotivolote::varchar, @dhrecbto::timestamp, @cstat::integer, @xmotivo::varchar, @nprot::bigint, @digval::varchar, @procstatusxml::varchar, @xmlretornoprocessamento::varchar)",
                new NpgsqlParameter("grupo", (object)grupo ?? DBNull.Value),
                new NpgsqlParameter("empresa", (object)empresa ?? DBNull.Value),
                new NpgsqlParameter("uf", (object)uf ?? DBNull.Value),
                new NpgsqlParameter("tipodocumento", (object)tipodocumento ?? DBNull.Value),
                new NpgsqlParameter("numerolote", (object)numerolote ?? DBNull.Value),
                new NpgsqlParameter("chcte", (object)chcte ?? DBNull.Value),
                new NpgsqlParameter("cstatlote", (object)cstatlote ?? DBNull.Value),
                new NpgsqlParameter("xmotivolote", (object)xmotivolote ?? DBNull.Value),
                new NpgsqlParameter("dhrecbto", (object)dhrecbto ?? DBNull.Value),
                new NpgsqlParameter("cstat", (object)cstat ?? DBNull.Value),
                new NpgsqlParameter("xmotivo", (object)xmotivo ?? DBNull.Value),
                new NpgsqlParameter("nprot", (object)nprot ?? DBNull.Value),
                new NpgsqlParameter("digval", (object)digval ?? DBNull.Value),
                new NpgsqlParameter("procstatusxml", (object)procstatusxml ?? DBNull.Value),
                new NpgsqlParameter("xmlretornoprocessamento", (object)xmlretornoprocessamento ?? DBNull.Value))[0];
        }

        /// <summary>The context belongs to the caller's transaction, which disposes it.</summary>
        public void Dispose() { }
    }
}
