/*
 * Defines the temperature-monitoring load payload and the Origem and Destino stop types it lists.
 * Each property carries a System.ComponentModel Description attribute. That attribute is metadata
 * read through reflection and does not change the stored values. Dates stay strings, coordinates
 * are decimals, and each origin or destination carries a seq number for its order.
 */
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.GerenciamentoTemperatura.NeoKohm
{
    public class EnvioTemperatura
    {
        #region [Propriedades Neo Konh]

        [System.ComponentModel.Description("Fim estimado")]
        public string data_final { get; set; }

        [System.ComponentModel.Description("Início estimado")]
        public string data_inicial { get; set; }

        [System.ComponentModel.Description("Placa do veículo")]
        public string placa { get; set; }

        [System.ComponentModel.Description("Nome ou número da carga")]
        public string numcarga { get; set; }

        /// <summary>
        /// tempminima and tempmaxima are non-nullable, so an unset limit reads 0. That also holds
        /// for a dry load flagged by seca; only temperatura_cet can be null.
        /// </summary>
        [System.ComponentModel.Description("Temperatura mínima")]
        public decimal tempminima { get; set; }

        [System.ComponentModel.Description("Temperatura máxima")]
        public decimal tempmaxima { get; set; }

        [System.ComponentModel.Description("Temperatura ideal")]
        public decimal? temperatura_cet { get; set; }

        [System.ComponentModel.Description("Carga secas não têm temperaturas monitoradas")]
        public bool seca { get; set; }

        [System.ComponentModel.Description("Observação")]
        public string observacao { get; set; }

        public List<Origem> origens { get; set; }

        public List<Destino> destinos { get; set; }

        #endregion [Propriedades Neo Konh]
    }

    /// <summary>
    /// Origem keeps two date strings, prevorigem and chegadaorigem, while Destino keeps only
    /// chegadadestino.
    /// </summary>
    public class Origem
    {
        #region [Propriedades Neo Konh]

        [System.ComponentModel.Description("ID unidade origem")]
        public string id_origem { get; set; }

        /// <summary>
        /// Coordinates are decimal, so a value such as -23.55 keeps its exact digits rather than a
        /// binary floating-point approximation.
        /// </summary>
        [System.ComponentModel.Description("Latitude origem")]
        public decimal latorigem { get; set; }

        [System.ComponentModel.Description("Longitude origem")]
        public decimal longorigem { get; set; }

        [System.ComponentModel.Description("Nome da origem")]
        public string descorigem { get; set; }

        [System.ComponentModel.Description("Município da origem")]
        public string municipio { get; set; }

        [System.ComponentModel.Description("Data inicial da carga")]
        public string prevorigem { get; set; }

        [System.ComponentModel.Description("Previsão de chegada")]
        public string chegadaorigem { get; set; }

        /// <summary>
        /// seq is a plain int that nothing here assigns, orders or checks, so two entries left
        /// unset both read 0.
        /// </summary>
        [System.ComponentModel.Description("Ordem da origem")]
        public int seq { get; set; }

        #endregion [Propriedades Neo Konh]
    }

    public class Destino
    {
        #region [Propriedades Neo Konh]

        [System.ComponentModel.Description("ID unidade destino")]
        public string id_destino { get; set; }

        [System.ComponentModel.Description("Latitude destino")]
        public decimal latdestino { get; set; }

        [System.ComponentModel.Description("Longitude destino")]
        public decimal longdestino { get; set; }

        [System.ComponentModel.Description("Nome do destino")]
        public string descdestino { get; set; }

        [System.ComponentModel.Description("Municipio do destino")]
        public string municipio { get; set; }

        [System.ComponentModel.Description("Data final da carga")]
        public string chegadadestino { get; set; }

        [System.ComponentModel.Description("Ordem do destino")]
        public int seq { get; set; }

        #endregion [Propriedades Neo Konh]
    }
}
