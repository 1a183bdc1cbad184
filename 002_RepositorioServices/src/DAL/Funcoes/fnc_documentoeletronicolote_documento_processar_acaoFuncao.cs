using System;
using System.Collections.Generic;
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
            return contexto.Funcao<fnc_documentoeletronicolote_documento_processar_acao>("fnc_documentoeletronicolote_documento_processar_acao",
                (tipodocumento, "integer"), (grupo, "integer"), (empresa, "integer"), (filial, "integer"),
                (unidade, "integer"), (diferenciadornumero, "integer"), (serie, "integer"), (numero, "integer"),
                (uf, "varchar"), (numerolote, "bigint"), (chaveacesso, "varchar"))[0];
        }

        /// <summary>The context belongs to the caller's transaction, which disposes it.</summary>
        public void Dispose() { }
    }
}
