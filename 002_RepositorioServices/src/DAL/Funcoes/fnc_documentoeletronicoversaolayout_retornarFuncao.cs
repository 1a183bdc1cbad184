using System;
using System.Collections.Generic;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Funcoes;

namespace Repositorio.DAL.Funcoes
{
    /// <summary>
    /// Calls fnc_documentoeletronicoversaolayout_retornar on the caller's context (and transaction).
    /// </summary>
    public class fnc_documentoeletronicoversaolayout_retornarFuncao : IDisposable
    {
        private readonly ContextoDados contexto;

        public fnc_documentoeletronicoversaolayout_retornarFuncao(ContextoDados pContexto)
        {
            contexto = pContexto;
        }

        /// <summary>The company's configuration and the layout of the document (or of the event with that sequencia).</summary>
        public fnc_documentoeletronicoversaolayout_retornar Executar(int origem, int tipodocumento, int grupo, int empresa, int filial, int unidade, int modelo, long? sequencia, int tipoconsulta, string versaolayout)
        {
            return contexto.Funcao<fnc_documentoeletronicoversaolayout_retornar>("fnc_documentoeletronicoversaolayout_retornar",
                (origem, "integer"), (tipodocumento, "integer"), (grupo, "integer"), (empresa, "integer"),
                (filial, "integer"), (unidade, "integer"), (modelo, "integer"), (sequencia, "bigint"),
                (tipoconsulta, "integer"), (versaolayout, "varchar"))[0];
        }

        /// <summary>The context belongs to the caller's transaction, which disposes it.</summary>
        public void Dispose() { }
    }
}
