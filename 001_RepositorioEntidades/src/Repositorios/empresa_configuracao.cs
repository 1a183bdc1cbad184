using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// Company settings for electronic documents: the access key of the company web service.
    /// </summary>
    [Table(name: "empresa_configuracao", Schema = "public")]
    public class empresa_configuracao
    {
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int grupo { get; set; }

        [Key]
        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int empresa { get; set; }

        public string chaveacessowebservicedocumentoeletronico { get; set; }
    }
}
