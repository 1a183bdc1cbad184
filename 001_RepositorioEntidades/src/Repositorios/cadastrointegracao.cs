/*
 * Holds one integration's settings as an entity keyed by id. The owner fields, the FTP fields and
 * the API fields all live in the same row.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// Integration with a partner: its type, owner (grupo, empresa, filial, unidade), FTP access
    /// (ftptipo 1 FTP or FTPS, 2 SFTP) and API access (token).
    /// </summary>
    [Table(name: "cadastrointegracao", Schema = "public")]
    public class cadastrointegracao
    {
        /// <summary>
        /// Not generated by the database, so the id must be set before insert.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long id { get; set; }

        /// <summary>
        /// Because int is never null, the column is required in the model whatever the attribute
        /// says, and an unset value is saved as 0.
        /// </summary>
        [Required(ErrorMessage = "O campo tipointegracao não foi definido.")]
        public int tipointegracao { get; set; }

        [Required(ErrorMessage = "O campo grupo não foi definido.")]
        public int grupo { get; set; }

        [Required(ErrorMessage = "O campo empresa não foi definido.")]
        public int empresa { get; set; }

        [Required(ErrorMessage = "O campo filial não foi definido.")]
        public int filial { get; set; }

        [Required(ErrorMessage = "O campo unidade não foi definido.")]
        public int unidade { get; set; }
        /// <summary>
        /// Nullable, unlike ftpmodocriptografia and ftptipoconexao, so rows without FTP settings
        /// can hold NULL here.
        /// </summary>
        public int? ftptipo { get; set; }
        public int? ftphabilitarssl { get; set; }
        public string ftpservidor { get; set; }
        public string ftpusuario { get; set; }
        public string ftpsenha { get; set; }
        public string ftpcaminhopasta { get; set; }

        /// <summary>
        /// Stored as text, as in ediimportacao.
        /// </summary>
        public string ftpporta { get; set; }

        /// <summary>
        /// Required like the owner fields, so a row saved without FTP settings still stores 0 here.
        /// </summary>
        [Required(ErrorMessage = "O campo ftpmodocriptografia não foi definido.")]
        public int ftpmodocriptografia { get; set; }

        [Required(ErrorMessage = "O campo ftptipoconexao não foi definido.")]
        public int ftptipoconexao { get; set; }
        public string token { get; set; }
        public string codigotransportadora { get; set; }
        /// <summary>
        /// Nullable, so NULL is read back as null rather than 0.
        /// </summary>
        public int? abastecimentotipoproduto { get; set; }
    }
}
