using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QuickConfigParametro.Entidades
{
    /// <summary>
    /// One value of a list parameter, identified by its three columns; the grid reads valorparametro
    /// as cell 2.
    /// </summary>
    [Table(name: "gerenciamentoservico_parametro_lista", Schema = "public")]
    public class gerenciamentoservico_parametro_lista
    {
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int codigoservico { get; set; }

        [Key]
        [Column(Order = 1)]
        public string nomeparametro { get; set; }

        [Key]
        [Column(Order = 2)]
        public string valorparametro { get; set; }
    }
}
