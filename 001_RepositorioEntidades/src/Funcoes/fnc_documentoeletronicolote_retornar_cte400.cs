/*
 * One row per batch document; each row repeats the company's certificate and contingency settings
 * next to the document's own CT-e fields.
 */
using System;

namespace Repositorio.Entidades.Funcoes
{
    /// <summary>
    /// Row returned by fnc_documentoeletronicolote_retornar_cte400: one per document of the batch, with the company's configuration and the CT-e data.
    /// </summary>
    public class fnc_documentoeletronicolote_retornar_cte400
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
        public string numeroserialcertificadodigital { get; set; }
        /// <summary>
        /// A bool here, so the column must convert to Boolean, while
        /// fnc_documentoeletronicoversaolayout_retornar returns contingencia as int?.
        /// </summary>
        public bool? contingencia { get; set; }
        public int? modalidadecontingencia { get; set; }
        public string servicovirtualcontingencia { get; set; }
        public int? ambienteemissao { get; set; }
        public long? sequencia { get; set; }
        public string chaveacesso { get; set; }
        public int? serie { get; set; }
        public int? numero { get; set; }
        /// <summary>
        /// Nullable like the other fields, so a NULL column leaves null instead of a default date.
        /// </summary>
        public DateTime? dtemissao { get; set; }
        public int? cfop { get; set; }
        public string naturezaoperacao { get; set; }
        public decimal? valortotal { get; set; }
        public string cnpjemitente { get; set; }
        public string nomeemitente { get; set; }
        public int? codigoibgeufemissor { get; set; }
    }
}
