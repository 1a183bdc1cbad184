/*
 * Result of a vehicle integration call: a sucesso flag and mensagem, followed by the vehicle data
 * returned with it.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public class retIntegrarVeiculo
    {
        /// <summary>
        /// Read sucesso before trusting the vehicle fields. This class fills nothing itself, so
        /// unset fields keep their defaults: null strings, zero numbers and false.
        /// </summary>
        public bool sucesso { get; set; }
        public string mensagem { get; set; }

        public string placa { get; set; }

        /// <summary>
        /// Identificador Veiculo
        /// </summary>
        public decimal idVeiculo { get; set; }

        public string chassi { get; set; }

        /// <summary>
        /// The years are plain int, so an unset year reads as 0 and looks the same as a year of
        /// zero.
        /// </summary>
        public int anoFabricacao { get; set; }

        public int anoModelo { get; set; }

        public string marca { get; set; }

        public string modelo { get; set; }

        public bool comTracao { get; set; }

        public int tipoRodagem { get; set; }

        public string tecnologiaRastreamento { get; set; }

        public decimal statusIntegracao { get; set; }

        public decimal codigoDaOperacao { get; set; }

        public decimal idTipoCavalo { get; set; }

        public decimal idTipoCarreta { get; set; }

        public decimal numeroFrota { get; set; }

        public bool ativo { get; set; }

        public decimal cidadeIBGE { get; set; }

    }
}
