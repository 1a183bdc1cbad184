/*
 * Maps public.servicovirtualcontingencia_servico. It is shaped like
 * estado_parametrodocumentoeletronico but keyed by codigo instead of country and state, and it
 * gives production and homologação addresses per document type, service and layout version.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// URLs of the virtual contingency service (SVC) per service and layout.
    /// </summary>
    [Table(name: "servicovirtualcontingencia_servico", Schema = "public")]
    public class servicovirtualcontingencia_servico
    {
        /// <summary>
        /// The code supplies all four key parts, in the order set by Column(Order), when it looks a
        /// row up by key.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public string codigo { get; set; }

        [Key]
        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int tipodocumento { get; set; }

        [Key]
        [Column(Order = 2)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int servicodocumentoeletronico { get; set; }

        [Key]
        [Column(Order = 3)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public string versaolayout { get; set; }

        public string urlwebservicedocumentoeletronicoproducao { get; set; }
        public string urlwebservicedocumentoeletronicohomologacao { get; set; }
    }
}
