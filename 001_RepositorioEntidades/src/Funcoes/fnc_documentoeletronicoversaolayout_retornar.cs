using System;

namespace Repositorio.Entidades.Funcoes
{
    /// <summary>
    /// Row returned by fnc_documentoeletronicoversaolayout_retornar: the company's configuration and layout for a document (or event).
    /// </summary>
    public class fnc_documentoeletronicoversaolayout_retornar
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
        public string numeroserialcertificadodigital { get; set; }
        public int? contingencia { get; set; }
        public string servicovirtualcontingencia { get; set; }
        public int? ambienteemissao { get; set; }
        public string versaolayout { get; set; }
        public string paisemissor { get; set; }
        public string ufemissor { get; set; }
        public int? codigoibgeufemissor { get; set; }
    }
}
