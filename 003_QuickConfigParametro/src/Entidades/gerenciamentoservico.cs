using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QuickConfigParametro.Entidades
{
    /// <summary>
    /// Service whose parameters are configured; listed in the combo by nome.
    /// </summary>
    [Table(name: "gerenciamentoservico", Schema = "public")]
    public class gerenciamentoservico
    {
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int codigoservico { get; set; }
        public string nome { get; set; }
    }
}
