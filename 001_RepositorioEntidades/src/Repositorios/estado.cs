/*
 * Maps one row of public.estado, keyed by codigoibge. The code must assign codigoibge because the
 * database does not generate it.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// State: IBGE code and abbreviation.
    /// </summary>
    [Table(name: "estado", Schema = "public")]
    public class estado
    {
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int codigoibge { get; set; }

        public string sigla { get; set; }
    }
}
