/*
 * Maps a row of public.arquivoedi_documento with a document's total value, total weight and a
 * calculation memory. It also holds a code for each party: sender, recipient, consignee, freight
 * payer, service taker, shipper, receiver and redispatch. idarquivoedi_importado has the same long
 * type as the imported-file key, but no navigation property or ForeignKey attribute declares that
 * relationship. The id is set by the caller.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    [Table("arquivoedi_documento", Schema = "public")]
    public class arquivoedi_documento
    {
        [Column(Order = 0), Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long id { get; set; }
        /// <summary>
        /// pk and fk are free text with no length limit, unlike the party codes below, which are
        /// each capped at 20 characters.
        /// </summary>
        public long? idarquivoedi_importado { get; set; }
        public string pk { get; set; }
        public string fk { get; set; }
        public decimal? valortotal { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string cnpjcpfcodigoremetente { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string cnpjcpfcodigodestinatario { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string cnpjcpfcodigoconsignatario { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string cnpjcpfcodigopagadorfrete { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string cnpjcpfcodigotomador { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string cnpjcpfcodigoexpedidor { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string cnpjcpfcodigorecebedor { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string cnpjcpfcodigoredespacho { get; set; }
        public decimal? pesototal { get; set; }
        public string seriememoriacalculo { get; set; }
        public string memoriacalculo { get; set; }
        public DateTime? datamemoria { get; set; }
        /// <summary>
        /// This is the only required column besides the key, and an unset value is stored as 0.
        /// </summary>
        [Required(ErrorMessage = "O campo tipocadastro não foi definido.")]
        public int tipocadastro { get; set; }
    }
}
