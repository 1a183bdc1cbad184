/*
 * Holds one row of the NF-e import function, which Consultar fills by matching each column name to
 * a property of the same name.
 */
using System;

namespace Repositorio.Entidades.Funcoes
{
    /// <summary>
    /// Row returned by fnc_coleta_processar_importacao_arquivoedi_notfis_xml: the NF-e's fields for
    /// an access key, or erro with mensagem when the key is unknown.
    /// </summary>
    public class fnc_coleta_processar_importacao_arquivoedi_notfis_xml
    {
        /// <summary>
        /// When true, mensagem gives the reason, and the NF-e fields below may stay null.
        /// </summary>
        public bool erro { get; set; }
        public string mensagem { get; set; }
        public string veiculo { get; set; }
        /// <summary>
        /// The numeric and date fields are nullable, so a NULL column leaves null rather than zero.
        /// </summary>
        public decimal? peso { get; set; }
        public decimal? pesocubado { get; set; }
        public DateTime? dtemissao { get; set; }
        public decimal? quantidade { get; set; }
        public string serienotafiscal { get; set; }
        /// <summary>
        /// A database value outside the int range makes Convert.ChangeType throw OverflowException
        /// while filling.
        /// </summary>
        public int? numeronotafiscal { get; set; }
        public string naturezamercadoria { get; set; }
        public string especiemercadoria { get; set; }
        public string numeropedido { get; set; }
        /// <summary>
        /// An int here, while fnc_documentoeletronicolote_retornar_cte400 returns a column of the
        /// same name as string.
        /// </summary>
        public int? naturezaoperacao { get; set; }
        public string numeroromaneio { get; set; }
        public string buyshipment { get; set; }
        public string numeropedidodestinatario { get; set; }
        public int? canaldistribuicao { get; set; }
        public string numeroinstrucaoembarque { get; set; }
        public decimal? valormercadoria { get; set; }
        public decimal? m3 { get; set; }
        public decimal? valormercadoriacalculofrete { get; set; }
        public decimal? valorproduto { get; set; }
        public decimal? quantidadecalculofrete { get; set; }
        public decimal? valormercadoriaefeitoseguro { get; set; }
        public string modelo { get; set; }
    }
}
