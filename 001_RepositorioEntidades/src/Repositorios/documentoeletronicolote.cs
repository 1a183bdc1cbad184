/*
 * Maps one row of public.documentoeletronicolote. The same five key columns lead the key of
 * documentoeletronicolote_documento and make up the whole key of xmldocumentoeletronicolote, which
 * is how a batch is tied to its documents and its XML.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// Batch of electronic documents (or of one event) sent to the tax authority; key grupo, empresa, uf, tipodocumento, numerolote.
    /// </summary>
    [Table(name: "documentoeletronicolote", Schema = "public")]
    public class documentoeletronicolote
    {
        /// <summary>
        /// Column orders 0 to 4 fix the sequence of the composite key, and the database generates
        /// no part of it. All five parts must be set before inserting, and each combination must be
        /// unique.
        /// </summary>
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

        public int filial { get; set; }
        public int unidade { get; set; }
        public int? usuario { get; set; }
        public int? situacao { get; set; }
        public string versaolayout { get; set; }
        public long? numeroreciboentrega { get; set; }
        public DateTime dtinc { get; set; }
    }
}
