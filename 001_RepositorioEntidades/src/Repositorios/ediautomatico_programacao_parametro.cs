/*
 * Entity for the public.ediautomatico_programacao_parametro table. Its five-column key adds
 * nomeparametro to the four columns of the schedule, so each schedule has at most one row per
 * parameter name. Every other field is nullable and holds the parameter's value along with its
 * type, day count, combo options, date type and date mask.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    [Table(name: "ediautomatico_programacao_parametro", Schema = "public")]
    public class ediautomatico_programacao_parametro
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
        public int sequencia { get; set; }

        [Key]
        [Column(Order = 3)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int sequenciaprogramacao { get; set; }

        /// <summary>
        /// A string key part with no length limit in this class. A different name, even one
        /// differing only in case, is likely to be a separate row, depending on the database's
        /// collation.
        /// </summary>
        [Key]
        [Column(Order = 4)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public string nomeparametro { get; set; }
        public DateTime? dtinc { get; set; }
        public DateTime? dtalt { get; set; }
        public int? tipo { get; set; }
        public string valorparametro { get; set; }
        /// <summary>
        /// Optional integers with no range enforced here.
        /// </summary>
        public int? quantidadedias { get; set; }
        public string comboopcao { get; set; }
        public string comboretorno { get; set; }
        public string descricao { get; set; }
        public int? tipodata { get; set; }
        public string mascaradata { get; set; }
    }
}
