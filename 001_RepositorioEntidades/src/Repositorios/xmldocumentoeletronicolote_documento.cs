/*
 * Maps public.xmldocumentoeletronicolote_documento. Its six-part key is the same as the key of
 * documentoeletronicolote_documento, which gives at most one XML row per document of a batch, next
 * to a copy of the document's identifying fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// Return of the tax authority for one document of a batch. The column is spelled diferencidornumerodocumento.
    /// </summary>
    [Table(name: "xmldocumentoeletronicolote_documento", Schema = "public")]
    public class xmldocumentoeletronicolote_documento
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
        /// sequencia completes the key. The database generates none of the six key parts, so the
        /// code sets all of them.
        /// </summary>
        [Key]
        [Column(Order = 5)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long sequencia { get; set; }

        public int filialdocumento { get; set; }
        public int unidadedocumento { get; set; }
        public string cnpjcpfcodigoemissordocumento { get; set; }
        /// <summary>
        /// Code that reads or writes this column must use the property name exactly as spelled
        /// here, not the diferenciadornumerodocumento spelling of the other tables.
        /// </summary>
        public int diferencidornumerodocumento { get; set; }
        public int seriedocumento { get; set; }
        public DateTime? dtemissaodocumento { get; set; }
        public int numerosequenciadocumento { get; set; }
        public string xmldocumento { get; set; }
    }
}
