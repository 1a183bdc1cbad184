/*
 * Maps public.xmldocumentoeletronicocancelamento. Unlike the other XML tables, its key is a
 * generated id, so the batch columns and sequencia are plain fields and several rows may point to
 * the same batch and event.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// Cancellation sent for a batch's event and the tax authority's return; id comes from the database.
    /// </summary>
    [Table(name: "xmldocumentoeletronicocancelamento", Schema = "public")]
    public class xmldocumentoeletronicocancelamento
    {
        /// <summary>
        /// This is an identity key: leave id at zero when inserting and read the assigned value
        /// after saving.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.Identity)]
        public long id { get; set; }

        public int grupo { get; set; }
        public int empresa { get; set; }
        public string uf { get; set; }
        public int tipodocumento { get; set; }
        public long numerolote { get; set; }
        public long sequencia { get; set; }
        public string chaveacesso { get; set; }
        public DateTime dtinc { get; set; }
        public DateTime? dtcancelamento { get; set; }
        public long? numeroprotocolo { get; set; }
        public string xmlenvio { get; set; }
        public string xmlretorno { get; set; }
        public DateTime? dtalt { get; set; }
    }
}
