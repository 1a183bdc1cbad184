/*
 * Result row with only an error flag and its message, filled by column name.
 */
using System;

namespace Repositorio.Entidades.Funcoes
{
    /// <summary>
    /// Row returned by fnc_documentoeletronicolote_documento_processar_acao.
    /// </summary>
    public class fnc_documentoeletronicolote_documento_processar_acao
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
    }
}
