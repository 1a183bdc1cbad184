/*
 * Wraps one database function call. Executar passes its arguments positionally, each paired with
 * the SQL type the function expects, through ContextoDados.Funcao and returns the first row of the
 * result.
 */
using System;
using System.Collections.Generic;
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

        /// <summary>
        /// The context comes from the caller, and this class neither creates it nor disposes it.
        /// </summary>
        public fnc_documentoeletronicoeventoregistrado_processarFuncao(ContextoDados pContexto)
        {
            contexto = pContexto;
        }

        /// <summary>Operation "I": registers the event for the document (and the batch that carries it).</summary>
        public fnc_documentoeletronicoeventoregistrado_processar Executar(string operacao, int tipodocumento, int grupo, int empresa, int filial, int unidade, int diferenciadornumero, int serie, int numero, string cnpjcpfcodigo, int origem, int usuario, int evento, string justificativa, int situacao, int? ambiente, DateTime? dhregevento, int? nseqevento, string idevento, envFncDocEleEventoRegCamposAdicionais camposAdicionais)
        {
            // Twenty parameters become twenty-one function arguments because camposAdicionais
            // expands into numeroprotocolo and descricaostatusresposta; when camposAdicionais is
            // null, both go as null. The tuple order must match the function's signature. Funcao
            // yields a list, so [0] throws when the function returns no rows.
            return contexto.Funcao<fnc_documentoeletronicoeventoregistrado_processar>("fnc_documentoeletronicoeventoregistrado_processar",
                (operacao, "varchar"), (tipodocumento, "integer"), (grupo, "integer"), (empresa, "integer"),
                (filial, "integer"), (unidade, "integer"), (diferenciadornumero, "integer"), (serie, "integer"),
                (numero, "integer"), (cnpjcpfcodigo, "varchar"), (origem, "integer"), (usuario, "integer"),
                (evento, "integer"), (justificativa, "varchar"), (situacao, "integer"), (ambiente, "integer"),
                (dhregevento, "timestamp"), (nseqevento, "integer"), (idevento, "varchar"), (camposAdicionais?.numeroprotocolo, "bigint"),
                (camposAdicionais?.descricaostatusresposta, "varchar"))[0];
        }

        /// <summary>The context belongs to the caller's transaction, which disposes it.</summary>
        public void Dispose() { }
    }
}
