/*
 * Maps one row of public.documentoeletronicoeventoregistrado. Each row holds the event's own
 * number, the parts that identify the document it refers to, and the tax authority's answer
 * fields, which are nullable and stay null until set.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// Event registered for an electronic document (110111 cancellation, ...); numerolote is the batch (tipodocumento 143) that carries it.
    /// </summary>
    [Table(name: "documentoeletronicoeventoregistrado", Schema = "public")]
    public class documentoeletronicoeventoregistrado
    {
        /// <summary>
        /// This is a single-column key that the database does not generate. The code must assign
        /// sequencia before inserting, and two rows with the same value conflict.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long sequencia { get; set; }

        public int tipodocumento { get; set; }
        public int grupodocumento { get; set; }
        public int empresadocumento { get; set; }
        public int filialdocumento { get; set; }
        public int unidadedocumento { get; set; }
        public int diferenciadornumerodocumento { get; set; }
        public int seriedocumento { get; set; }
        public int numerosequenciadocumento { get; set; }
        public string cnpjcpfcodigo { get; set; }
        public int documentoeletronicoevento { get; set; }
        public int sequenciaevento { get; set; }
        public string justificativa { get; set; }
        /// <summary>
        /// The fields from situacao to numerolote are nullable, so a row can be saved without a
        /// status, environment, registration time, protocol or batch.
        /// </summary>
        public int? situacao { get; set; }
        public int? ambiente { get; set; }
        public DateTime? dhregevento { get; set; }
        public long? numeroprotocolo { get; set; }
        public long? numerolote { get; set; }
    }
}
