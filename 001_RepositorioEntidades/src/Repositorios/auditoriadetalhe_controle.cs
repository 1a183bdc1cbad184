/*
 * Maps auditoria_detalhe.auditoriadetalhe_controle, with the last sequence number reached, active
 * and modified flags and an optional schema name for each table name. The key is the table name
 * string itself, set by the caller.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    [Table("auditoriadetalhe_controle", Schema = "auditoria_detalhe")]
    public class auditoriadetalhe_controle
    {
        [Column(Order = 0), Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public string tabela { get; set; }
        [Required(ErrorMessage = "O campo ultimasequencia não foi definido.")]
        public long ultimasequencia { get; set; }
        [Required(ErrorMessage = "O campo ativo não foi definido.")]
        public bool ativo { get; set; }
        [Required(ErrorMessage = "O campo modificado não foi definido.")]
        public bool modificado { get; set; }
        [Required(ErrorMessage = "O campo dtinc não foi definido.")]
        public DateTime dtinc { get; set; }
        public DateTime? dtalt { get; set; }
        public string schematabela { get; set; }
    }
}
