using System;
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.AvaImportacao.IntegracaoMercadoLivre
{
    /// <summary>
    /// One outbound shipping unit from the marketplace, with its list of shipments in details.
    /// </summary>
    public class retHuObtaining
    {
        ///<summary>
        ///Identificador.
        ///</summary>
        public string id { get; set; }
        ///<summary>
        ///Integer. Identificador da Unidade de Saída.
        ///</summary>
        public string facility_id { get; set; }
        ///<summary>
        ///Date (yyyy-mm-dd). Data de saída.
        ///</summary>
        public DateTime date_shipped { get; set; }
        ///<summary>
        ///String. Canal em que a saída ocorreu.
        ///</summary>
        public string channel { get; set; }
        ///<summary>
        ///Integer. Quantidade de envios.
        ///</summary>
        public int shipment_count { get; set; }
        ///<summary>
        ///Detalhes do envio
        ///</summary>
        public List<retHuObtainingDetails> details { get; set; }
    }
}
