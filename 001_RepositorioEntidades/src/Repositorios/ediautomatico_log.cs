/*
 * Entity for the public.ediautomatico_log table. It is keyed by grupo, empresa, sequencia and
 * sequencialog, all supplied by the application. Every other column is nullable. Each row records
 * a file name, separate integer states for the file, email and FTP, the send date, and the subject
 * and body of the email.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    [Table(name: "ediautomatico_log", Schema = "public")]
    public class ediautomatico_log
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
        public int sequencialog { get; set; }
        public DateTime? dtinc { get; set; }
        public DateTime? dtalt { get; set; }
        /// <summary>
        /// Not part of the key, so a log row can exist without pointing to a schedule.
        /// </summary>
        public int? sequenciaprogramacao { get; set; }
        public string nomearquivo { get; set; }
        /// <summary>
        /// Plain nullable integers with no constraint in this class.
        /// </summary>
        public int? situacaoarquivo { get; set; }
        public int? situacaoemail { get; set; }
        public int? situacaoftp { get; set; }
        public DateTime? dtenvioarquivo { get; set; }
        public string complemento { get; set; }
        public DateTime? dtinclusao { get; set; }
        public string assuntoemail { get; set; }
        public string textoemail { get; set; }
    }
}
