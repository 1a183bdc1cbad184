using System;
using System.Collections.Generic;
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
            return contexto.Funcao<fnc_documentoeletronicolote_processar_retornows>("fnc_documentoeletronicolote_processar_retornows",
                (grupo, "integer"), (empresa, "integer"), (uf, "varchar"), (tipodocumento, "integer"),
                (numerolote, "bigint"), (chcte, "varchar"), (cstatlote, "integer"), (xmotivolote, "varchar"),
                (dhrecbto, "timestamp"), (cstat, "integer"), (xmotivo, "varchar"), (nprot, "bigint"),
                (digval, "varchar"), (procstatusxml, "varchar"), (xmlretornoprocessamento, "varchar"))[0];
        }

        /// <summary>The context belongs to the caller's transaction, which disposes it.</summary>
        public void Dispose() { }
    }
}
