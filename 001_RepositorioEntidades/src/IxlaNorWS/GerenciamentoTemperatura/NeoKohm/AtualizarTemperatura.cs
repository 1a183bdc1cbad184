/*
 * Carries the same load fields as EnvioTemperatura, plus inicio_carga and fim_carga flags for
 * manually starting or ending a load. Both flags are plain bools, so an unset one reads false, and
 * nothing here stops both from being true at once. It reuses the Origem and Destino types declared
 * in EnvioTemperatura.cs in this namespace.
 */
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.GerenciamentoTemperatura.NeoKohm
{
    public class AtualizarTemperatura
    {
        #region [Propriedades Neo Konh]

        [System.ComponentModel.Description("Fim estimado")]
        public string data_final { get; set; }

        [System.ComponentModel.Description("Início estimado")]
        public string data_inicial { get; set; }

        [System.ComponentModel.Description("Comando para iniciar uma carga manual")]
        public bool inicio_carga { get; set; }

        [System.ComponentModel.Description("Comando para finalizar uma carga manual")]
        public bool fim_carga { get; set; }

        [System.ComponentModel.Description("Placa do veículo")]
        public string placa { get; set; }

        [System.ComponentModel.Description("Nome ou número da carga")]
        public string numcarga { get; set; }

        /// <summary>
        /// As in EnvioTemperatura, tempminima and tempmaxima read 0 when never set; only
        /// temperatura_cet is nullable.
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
}
