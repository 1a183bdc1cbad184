/*
 * Maps public.estado_parametrodocumentoeletronico. A lookup by country, state abbreviation,
 * document type, service and layout version gives one pair of web service addresses, one for
 * production and one for homologação.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// URLs of the tax authority of a state per service and layout.
    /// </summary>
    [Table(name: "estado_parametrodocumentoeletronico", Schema = "public")]
    public class estado_parametrodocumentoeletronico
    {
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public string pais { get; set; }

        [Key]
        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public string sigla { get; set; }

        [Key]
        [Column(Order = 2)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int tipodocumento { get; set; }

        [Key]
        [Column(Order = 3)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int servicodocumentoeletronico { get; set; }

        [Key]
        [Column(Order = 4)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public string versaolayout { get; set; }

        /// <summary>
        /// Both URLs sit as plain strings in the same row, so the code reading the row chooses
        /// between them.
        /// </summary>
        public string urlwebservicedocumentoeletronicoproducao { get; set; }
        public string urlwebservicedocumentoeletronicohomologacao { get; set; }
    }
}
