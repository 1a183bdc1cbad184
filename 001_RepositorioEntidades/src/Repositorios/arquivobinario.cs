/*
 * Maps a row of arquivo.arquivobinario holding a file's bytes and thumbnail with its name,
 * extension, size and dimensions, plus optional document identifiers such as group, company,
 * branch, series, number and access key. Its long id is assigned by the caller rather than
 * generated. The idarquivobinario columns of the other entities in this namespace use the same
 * type. Two properties start at 1 on construction.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    [Table("arquivobinario", Schema = "arquivo")]
    public class arquivobinario
    {
        [Column(Order = 0), Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long id { get; set; }
        public int? tipodocumento { get; set; }
        public int? grupo { get; set; }
        public int? empresa { get; set; }
        public int? filial { get; set; }
        public int? unidade { get; set; }
        public int? diferenciadornumero { get; set; }
        public int? serie { get; set; }
        public int? numerosequencia { get; set; }
        /// <summary>
        /// StringLength rejects text over 20 characters on validation, but a null value passes, so
        /// the field stays optional.
        /// </summary>
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string cnpjcpfcodigoemissor { get; set; }
        public DateTime? dtemissao { get; set; }
        [StringLength(255, ErrorMessage = "O tamanho máximo são 255 caracteres.")]
        public string nomearquivo { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string extensao { get; set; }
        /// <summary>
        /// Both byte arrays are plain columns with no size limit declared, so the whole content is
        /// read whenever the entity is loaded.
        /// </summary>
        public byte[] conteudoarquivo { get; set; }
        public byte[] arquivominiatura { get; set; }
        public int? tamanho { get; set; }
        public int? altura { get; set; }
        public int? largura { get; set; }
        [Required(ErrorMessage = "O campo dtinc não foi definido.")]
        public DateTime dtinc { get; set; }
        public int? numeronota { get; set; }
        [StringLength(44, ErrorMessage = "O tamanho máximo são 44 caracteres.")]
        public string chaveacesso { get; set; }
        public int? tipoarquivo { get; set; }
        public int? numerosequenciaitem { get; set; }
        public int? numerosequenciaitemitem { get; set; }
        public int? filialdigitado { get; set; }
        public int? unidadedigitado { get; set; }
        [Required(ErrorMessage = "O campo tipoarmazenamento não foi definido.")]
        public int tipoarmazenamento { get; set; } = 1;
        [Required(ErrorMessage = "O campo tipoinclusao não foi definido.")]
        public int tipoinclusao { get; set; }
        public string caminhoarmazenamento { get; set; }
        [Required(ErrorMessage = "O campo idconfiguracaoarmazenamento não foi definido.")]
        public int idconfiguracaoarmazenamento { get; set; } = 1;
        public string observacao { get; set; }
        public string processo { get; set; }
    }
}
