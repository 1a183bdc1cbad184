using System;
using System.Collections.Generic;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Funcoes;

namespace Repositorio.DAL.Funcoes
{
    /// <summary>
    /// Calls fnc_documentoeletronicolote_retornar_cte400 on the caller's context (and transaction).
    /// </summary>
    public class fnc_documentoeletronicolote_retornar_cte400Funcao : IDisposable
    {
        private readonly ContextoDados contexto;

        public fnc_documentoeletronicolote_retornar_cte400Funcao(ContextoDados pContexto)
        {
            contexto = pContexto;
        }

        /// <summary>One row per document of the batch (of that sequencia, when given).</summary>
        public List<fnc_documentoeletronicolote_retornar_cte400> Executar(int grupo, int empresa, string uf, int tipodocumento, long numerolote, long? sequencia, bool somentependentes, bool contingencia)
        {
            return contexto.Funcao<fnc_documentoeletronicolote_retornar_cte400>("fnc_documentoeletronicolote_retornar_cte400",
                (grupo, "integer"), (empresa, "integer"), (uf, "varchar"), (tipodocumento, "integer"),
                (numerolote, "bigint"), (sequencia, "bigint"), (somentependentes, "boolean"), (contingencia, "boolean"));
        }

        /// <summary>The context belongs to the caller's transaction, which disposes it.</summary>
        public void Dispose() { }
    }
}
