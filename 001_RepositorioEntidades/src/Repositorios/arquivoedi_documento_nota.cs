/*
 * Maps a row of public.arquivoedi_documento_nota, the widest EDI entity here. It carries a fiscal
 * note's key, series, number and amounts, the inputs for freight calculation, the ICMS values, the
 * codes of the parties involved, vehicle and trailer plates, a CT-e reference and an import
 * situation. Most columns are nullable and optional. The required ones are non-nullable numbers
 * that fall back to 0 when unset. Like the other EDI entities, the id is set by the caller and
 * idarquivoedi_importado is a bare long with no declared relationship.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    [Table("arquivoedi_documento_nota", Schema = "public")]
    public class arquivoedi_documento_nota
    {
        [Column(Order = 0), Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long id { get; set; }
        public long? idarquivoedi_importado { get; set; }
        public string pk { get; set; }
        public string fk { get; set; }
        public decimal? valortotal { get; set; }
        /// <summary>
        /// Capped at 44 characters, and chaveacessocte further down has the same cap.
        /// </summary>
        [StringLength(44, ErrorMessage = "O tamanho máximo são 44 caracteres.")]
        public string chaveacesso { get; set; }
        /// <summary>
        /// The series is text of at most 3 characters while numeronotafiscal is a nullable int, so
        /// a series "001" keeps its zeros while a number 001 is held as 1.
        /// </summary>
        [StringLength(3, ErrorMessage = "O tamanho máximo são 3 caracteres.")]
        public string serienotafiscal { get; set; }
        public int? numeronotafiscal { get; set; }
        public decimal? quantidade { get; set; }
        public decimal? peso { get; set; }
        public decimal? m3 { get; set; }
        public decimal? valormercadoria { get; set; }
        public DateTime? dtemissao { get; set; }
        [StringLength(40, ErrorMessage = "O tamanho máximo são 40 caracteres.")]
        public string naturezamercadoria { get; set; }
        [StringLength(40, ErrorMessage = "O tamanho máximo são 40 caracteres.")]
        public string especiemercadoria { get; set; }
        [StringLength(40, ErrorMessage = "O tamanho máximo são 40 caracteres.")]
        public string numeropedido { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string cnpjcpfcodigoemissor { get; set; }
        /// <summary>
        /// A separate value, and further down a separate quantity, are held for freight calculation
        /// beside valormercadoria and quantidade. Nothing in this class ties the two sets together.
        /// </summary>
        public decimal? valormercadoriacalculofrete { get; set; }
        public int? naturezaoperacao { get; set; }
        public decimal? valorproduto { get; set; }
        public decimal? quantidadecalculofrete { get; set; }
        public string numeroromaneio { get; set; }
        /// <summary>
        /// numeroromaneio, orderreleaseid, buyshipment and numeropedidodestinatario are uncapped
        /// text, unlike numeropedido above, which is capped at 40.
        /// </summary>
        public string orderreleaseid { get; set; }
        public string buyshipment { get; set; }
        public string numeropedidodestinatario { get; set; }
        public decimal? valorbasecalculoicms { get; set; }
        public decimal? valoricms { get; set; }
        public decimal? valormercadoriaefeitoseguro { get; set; }
        public int? canaldistribuicao { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string numeroinstrucaoembarque { get; set; }
        public decimal? valorfretedocumento { get; set; }
        [StringLength(7, ErrorMessage = "O tamanho máximo são 7 caracteres.")]
        public string veiculo { get; set; }
        /// <summary>
        /// Required on a non-nullable int cannot fail, because the default 0 is a value. A row
        /// built without setting it is saved with situacaoimportado 0, and the same applies to the
        /// other required int and decimal fields below.
        /// </summary>
        [Required(ErrorMessage = "O campo situacaoimportado não foi definido.")]
        public int situacaoimportado { get; set; }
        public DateTime? dtimportado { get; set; }
        public int? usuariomarkimportar { get; set; }
        /// <summary>
        /// This is the only required decimal, so it is 0 unless set, while the nullable amount
        /// fields stay null.
        /// </summary>
        [Required(ErrorMessage = "O campo valortaxapedagio não foi definido.")]
        public decimal valortaxapedagio { get; set; }
        [Required(ErrorMessage = "O campo gerardocumentoautomaticosemxml não foi definido.")]
        public int gerardocumentoautomaticosemxml { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string destinatario { get; set; }
        public decimal? pesocubado { get; set; }
        public decimal? pesoimpureza { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string consignatario { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string redespacho { get; set; }
        /// <summary>
        /// expedidor allows 40 characters, while destinatario, consignatario, redespacho and
        /// recebedor allow 20.
        /// </summary>
        [StringLength(40, ErrorMessage = "O tamanho máximo são 40 caracteres.")]
        public string expedidor { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string recebedor { get; set; }
        [Required(ErrorMessage = "O campo buscarparametrocliente não foi definido.")]
        public int buscarparametrocliente { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string cnpjcpfcodigopagadorfrete { get; set; }
        [Required(ErrorMessage = "O campo pagadorfrete não foi definido.")]
        public int pagadorfrete { get; set; }
        [Required(ErrorMessage = "O campo tomadorservico não foi definido.")]
        public int tomadorservico { get; set; }
        [StringLength(2, ErrorMessage = "O tamanho máximo são 2 caracteres.")]
        public string modelo { get; set; }
        public decimal? pesobruto { get; set; }
        public int? tipocarga { get; set; }
        /// <summary>
        /// The vehicle and its three trailers each hold up to 7 characters, the same cap as veiculo
        /// above.
        /// </summary>
        [StringLength(7, ErrorMessage = "O tamanho máximo são 7 caracteres.")]
        public string veiculodoc { get; set; }
        [StringLength(7, ErrorMessage = "O tamanho máximo são 7 caracteres.")]
        public string carreta1doc { get; set; }
        [StringLength(7, ErrorMessage = "O tamanho máximo são 7 caracteres.")]
        public string carreta2doc { get; set; }
        [StringLength(7, ErrorMessage = "O tamanho máximo são 7 caracteres.")]
        public string carreta3doc { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string cnpjcpfcodigoveiculodoc { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string motoristadoc { get; set; }
        [StringLength(5, ErrorMessage = "O tamanho máximo são 5 caracteres.")]
        public string atividadeveiculodoc { get; set; }
        /// <summary>
        /// The company, branch and unit of the vehicle are three separate nullable ints, so any of
        /// them can be missing independently.
        /// </summary>
        public int? empresalocadoveiculodoc { get; set; }
        public int? filiallocadoveiculodoc { get; set; }
        public int? unidadelocadoveiculodoc { get; set; }
        [StringLength(5, ErrorMessage = "O tamanho máximo são 5 caracteres.")]
        public string caracteristicaveiculodoc { get; set; }
        public int? tipofrotadoc { get; set; }
        /// <summary>
        /// This is an int, unlike the decimal valor fields, so it cannot hold a fractional amount.
        /// </summary>
        [Required(ErrorMessage = "O campo valortotalfreteporarquivo não foi definido.")]
        public int valortotalfreteporarquivo { get; set; }
        [Required(ErrorMessage = "O campo icmsfrete não foi definido.")]
        public int icmsfrete { get; set; }
        [StringLength(44, ErrorMessage = "O tamanho máximo são 44 caracteres.")]
        public string chaveacessocte { get; set; }
        [StringLength(10, ErrorMessage = "O tamanho máximo são 10 caracteres.")]
        public string filialcte { get; set; }
        [StringLength(5, ErrorMessage = "O tamanho máximo são 5 caracteres.")]
        public string seriecte { get; set; }
        [StringLength(12, ErrorMessage = "O tamanho máximo são 12 caracteres.")]
        public string numerocte { get; set; }
        /// <summary>
        /// The CT-e emission date is uncapped text, while dtemissaoconhecimento is a DateTime?, so
        /// this one is stored exactly as given with no date parsing.
        /// </summary>
        public string dtemissaocte { get; set; }
        [StringLength(12, ErrorMessage = "O tamanho máximo são 12 caracteres.")]
        public string numeromanifesto { get; set; }
        public DateTime? dtemissaoconhecimento { get; set; }
        public string areafrete { get; set; }
    }
}
