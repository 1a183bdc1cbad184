using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace QuickConfigParametro.Entidades
{
    /// <summary>
    /// Parameter of a service. The grid reads its cells by position, so the properties keep this
    /// order: 1 nomeparametro, 2 descricaoparametro, 3 formatoparametro, 4 valorparametro, 6 lista.
    /// </summary>
    [Table(name: "gerenciamentoservico_parametro", Schema = "public")]
    public class gerenciamentoservico_parametro
    {
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int codigoservico { get; set; }

        [Key]
        [Column(Order = 1)]
        public string nomeparametro { get; set; }
        public string descricaoparametro { get; set; }

        /// <summary>1 free text, 2 whole number, 3 true/false.</summary>
        public int formatoparametro { get; set; }
        public string valorparametro { get; set; }
        public int visivel { get; set; }

        /// <summary>1 list of values, 2 plain value, 3 group (placeholder row, never stored).</summary>
        public int lista { get; set; }
        public string agrupador { get; set; }
        public int ordenacao { get; set; }
    }
}
