/*
 * Maps a row of arquivo.arquivodigital, a file held inline in the arquivo bytes that names another
 * table and its key as text in nometabela and pktabela. It can also carry an idarquivobinario of
 * the binary file key's type. Its int key sequencia is assigned by the caller, not by the
 * database.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    [Table("arquivodigital", Schema = "arquivo")]
    public class arquivodigital
    {
        [Column(Order = 0), Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int sequencia { get; set; }
        public DateTime? dtinc { get; set; }
        public DateTime? dtalt { get; set; }
        public int? grupo { get; set; }
        public int? empresa { get; set; }
        public int? tipoarquivodigital { get; set; }
        public string nometabela { get; set; }
        public string pktabela { get; set; }
        [StringLength(254, ErrorMessage = "O tamanho máximo são 254 caracteres.")]
        public string nomearquivo { get; set; }
        public DateTime? dtarquivo { get; set; }
        public Byte[] arquivo { get; set; }
        public string observacao { get; set; }
        [Required(ErrorMessage = "O campo padrao não foi definido.")]
        public int padrao { get; set; }
        public long? idarquivobinario { get; set; }
    }
}
