/*
 * Mapped by ContextoDados as an entity with the single key sequencia.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// Insurance endorsement of one document (evento 1 with situacao 1: waiting to be endorsed).
    /// </summary>
    [Table(name: "averbacaoseguro", Schema = "public")]
    public class averbacaoseguro
    {
        /// <summary>
        /// With generation set to None, EF inserts whatever value is on the object, so the caller
        /// must set it, for instance from Repositorio.Sequence.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long sequencia { get; set; }

        public int evento { get; set; }
        public int situacao { get; set; }
        public int tipodocumento { get; set; }
        public int grupo { get; set; }
        public int empresa { get; set; }
        public int filialaverbacao { get; set; }
        public int unidadeaverbacao { get; set; }
        public int diferenciadornumerodocumento { get; set; }
        public int seriedocumento { get; set; }
        /// <summary>
        /// A long, unlike the other int fields of the document.
        /// </summary>
        public long numerodocumento { get; set; }
    }
}
