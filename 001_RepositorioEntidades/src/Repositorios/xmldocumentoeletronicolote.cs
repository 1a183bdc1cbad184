/*
 * Maps public.xmldocumentoeletronicolote. Its key matches the five key columns of
 * documentoeletronicolote, so each batch has at most one row holding the XML sent and the
 * processing return.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// XML sent for a batch and the return of the tax authority (retCTe or retEventoCTe).
    /// </summary>
    [Table(name: "xmldocumentoeletronicolote", Schema = "public")]
    public class xmldocumentoeletronicolote
    {
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int grupo { get; set; }

        [Key]
        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int empresa { get; set; }

        [Key]
        [Column(Order = 2)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public string uf { get; set; }

        [Key]
        [Column(Order = 3)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int tipodocumento { get; set; }

        [Key]
        [Column(Order = 4)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long numerolote { get; set; }

        /// <summary>
        /// dtinc must be set on insert. dtalt is nullable and stays null on a row that was never
        /// changed.
        /// </summary>
        public DateTime dtinc { get; set; }
        public DateTime? dtalt { get; set; }
        /// <summary>
        /// Both XML columns are plain strings that store the whole document rather than split
        /// fields.
        /// </summary>
        public string xmlenvio { get; set; }
        public string xmlretornoprocessamento { get; set; }
    }
}
