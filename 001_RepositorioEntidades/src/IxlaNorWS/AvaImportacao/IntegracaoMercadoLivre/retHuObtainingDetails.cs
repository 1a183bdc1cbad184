using System;

namespace Repositorio.Entidades.IxlaNorWS.AvaImportacao.IntegracaoMercadoLivre
{
    /// <summary>
    /// One shipment line inside a retHuObtaining reply.
    /// </summary>
    public class retHuObtainingDetails
    {
        /// <summary>
        /// Integer. ID do envio.
        /// </summary>
        public string shipment_id { get; set; }
        /// <summary>
        /// String. Código de rastreio do envio.
        /// </summary>
        public string tracking_number { get; set; }
        /// <summary>
        /// Integer. Peso dos produtos em gramatura (g).
        /// </summary>
        public int weight { get; set; }
        /// <summary>
        /// String. Status do envio.
        /// </summary>
        public string status { get; set; }
    }
}
