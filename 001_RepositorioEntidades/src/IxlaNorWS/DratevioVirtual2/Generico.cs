using System;

namespace Repositorio.Entidades.IxlaNorWS.DratevioVirtual2
{
    /// <summary>
    /// Entidade que representa um valor - Normalmente utilizado para retornar em uma lista de valores.
    /// </summary>
    public class Generico
    {
        public string nome { get; set; }
        public string valor { get; set; }
        public decimal? valornumerico { get; set; }
        public DateTime? valordatahora { get; set; }
        /// <summary>
        /// Nullable ordering key; null means no order was given.
        /// </summary>
        public int? ordenar { get; set; }
    }
}
