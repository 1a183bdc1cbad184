/*
 * Entity for the public.ediautomatico_programacao table, keyed by grupo, empresa, sequencia and
 * sequenciaprogramacao, all supplied by the application. Each weekday has a non-nullable integer
 * column. The remaining timing fields, hora, dia, mes, ano, tempotela and temporefresh, are all
 * optional.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    [Table(name: "ediautomatico_programacao", Schema = "public")]
    public class ediautomatico_programacao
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
        public DateTime? dtinc { get; set; }
        public DateTime? dtalt { get; set; }

        /// <summary>
        /// Required on a non-nullable int is always satisfied, so an unset weekday holds 0 and
        /// these messages are never produced. The same applies to the six fields below.
        /// </summary>
        [Required(ErrorMessage = "O campo segunda não foi definido.")]
        public int segunda { get; set; }

        [Required(ErrorMessage = "O campo terca não foi definido.")]
        public int terca { get; set; }

        [Required(ErrorMessage = "O campo quarta não foi definido.")]
        public int quarta { get; set; }

        [Required(ErrorMessage = "O campo quinta não foi definido.")]
        public int quinta { get; set; }

        [Required(ErrorMessage = "O campo sexta não foi definido.")]
        public int sexta { get; set; }

        [Required(ErrorMessage = "O campo sabado não foi definido.")]
        public int sabado { get; set; }

        [Required(ErrorMessage = "O campo domingo não foi definido.")]
        public int domingo { get; set; }
        /// <summary>
        /// Nullable, so a schedule can leave the time, day, month or year unset.
        /// </summary>
        public DateTime? hora { get; set; }
        public int? dia { get; set; }
        public int? mes { get; set; }
        public int? ano { get; set; }
        /// <summary>
        /// Optional integers with no range enforced here.
        /// </summary>
        public int? tempotela { get; set; }
        public int? temporefresh { get; set; }
    }
}
