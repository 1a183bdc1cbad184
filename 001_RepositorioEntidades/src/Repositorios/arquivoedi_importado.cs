/*
 * Maps a row of public.arquivoedi_importado with one imported file's identifier, name, supplier
 * code, import situation and deletion mark, along with its inclusion and change dates. Its long id
 * is assigned by the caller.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    [Table("arquivoedi_importado", Schema = "public")]
    public class arquivoedi_importado
    {
        [Column(Order = 0), Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long id { get; set; }
        /// <summary>
        /// Required rejects null and, by default, an empty or whitespace-only string.
        /// </summary>
        [Required(ErrorMessage = "O campo identificadorarquivo não foi definido.")]
        public string identificadorarquivo { get; set; }
        [Required(ErrorMessage = "O campo dtinc não foi definido.")]
        public DateTime dtinc { get; set; }
        public DateTime? dtalt { get; set; }
        [StringLength(20, ErrorMessage = "O tamanho máximo são 20 caracteres.")]
        public string cnpjcpfcodigofornecedor { get; set; }
        /// <summary>
        /// Required on a nullable long does fail validation when the value is null, unlike the
        /// required int fields here, which always hold at least 0.
        /// </summary>
        [Required(ErrorMessage = "O campo idimportacaoedi não foi definido.")]
        public long? idimportacaoedi { get; set; }
        public int? usuariomarkimportar { get; set; }
        [Required(ErrorMessage = "O campo situacaoimportado não foi definido.")]
        public int situacaoimportado { get; set; }
        public DateTime? dtimportado { get; set; }
        [Required(ErrorMessage = "O campo excluido não foi definido.")]
        public int excluido { get; set; }
        public string nomearquivo { get; set; }
    }
}
