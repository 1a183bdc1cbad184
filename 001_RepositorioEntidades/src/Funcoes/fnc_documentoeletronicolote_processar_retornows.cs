using System;

namespace Repositorio.Entidades.Funcoes
{
    /// <summary>
    /// Row returned by fnc_documentoeletronicolote_processar_retornows; jsdocumentos is a JSON array of fnc_documentoeletronicolote_processar_retornowsdoc.
    /// </summary>
    public class fnc_documentoeletronicolote_processar_retornows
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
        public string jsdocumentos { get; set; }
        public int? situacaodocumento { get; set; }
    }
}
