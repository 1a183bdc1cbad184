using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// Service-disagreement record; the first two digits of its access key are the state of transmission.
    /// </summary>
    [Table(name: "desacordoprestacaoservico", Schema = "public")]
    public class desacordoprestacaoservico
    {
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long id { get; set; }

        public string chaveacesso { get; set; }
    }
}
