/*
 * Maps a row of arquivo.armazenamentosincronizacao that pairs a source and a destination storage
 * configuration for one binary or digital file, with a situacao code, a return message and a
 * processing date. The id key is not generated by the database, so it must be set before insert.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    [Table("armazenamentosincronizacao", Schema = "arquivo")]
    public class armazenamentosincronizacao
    {
        [Column(Order = 0), Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long id { get; set; }
        public long? idarquivobinario { get; set; }
        public int? idarquivodigital { get; set; }
        /// <summary>
        /// An unset required int is 0, and 0 still counts as a value, so these required int fields
        /// never fail validation on their own.
        /// </summary>
        [Required(ErrorMessage = "O campo idconfiguracaoarmazenamentoorigem não foi definido.")]
        public int idconfiguracaoarmazenamentoorigem { get; set; }
        [Required(ErrorMessage = "O campo idconfiguracaoarmazenamentodestino não foi definido.")]
        public int idconfiguracaoarmazenamentodestino { get; set; }
        [Required(ErrorMessage = "O campo idtipoarquivobinario não foi definido.")]
        public int idtipoarquivobinario { get; set; }
        [Required(ErrorMessage = "O campo situacao não foi definido.")]
        public int situacao { get; set; }
        public int excluirarquivo { get; set; }
        public string mensagemretorno { get; set; }
        public DateTime? dtprocessamento { get; set; }
        [Required(ErrorMessage = "O campo dtinc não foi definido.")]
        public DateTime dtinc { get; set; }
    }
}
