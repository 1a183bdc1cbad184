/*
 * CT-e entity whose key is seven int columns, ordered by Column Order 0 to 6.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// CT-e (conhecimento de transporte); situacaocte 3 = authorized.
    /// </summary>
    [Table(name: "conhecimento", Schema = "public")]
    public class conhecimento
    {
        /// <summary>
        /// Find must receive the key values in that order: grupo, empresa, filial, unidade,
        /// diferenciadornumero, serie, numero.
        /// </summary>
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int grupo { get; set; }

        [Key]
        [Column(Order = 1)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int empresa { get; set; }

        [Key]
        [Column(Order = 2)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int filial { get; set; }

        [Key]
        [Column(Order = 3)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int unidade { get; set; }

        [Key]
        [Column(Order = 4)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int diferenciadornumero { get; set; }

        [Key]
        [Column(Order = 5)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int serie { get; set; }

        [Key]
        [Column(Order = 6)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int numero { get; set; }

        /// <summary>
        /// The columns below are nullable, so a document not yet authorized can leave the access
        /// key, protocol and cancellation date empty.
        /// </summary>
        public string chaveacessocte { get; set; }
        /// <summary>
        /// Read as int?, so a NULL situation stays null instead of becoming 0.
        /// </summary>
        public int? situacaocte { get; set; }
        public long? numeroprotocolo { get; set; }
        public DateTime? dtcancelamento { get; set; }
    }
}
