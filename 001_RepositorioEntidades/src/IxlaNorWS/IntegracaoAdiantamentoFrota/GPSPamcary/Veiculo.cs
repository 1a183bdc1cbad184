/*
 * A vehicle in the trip's veiculoN list: plate of up to seven characters and an optional RNTRC of
 * up to ten.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public class Veiculo
    {

    
        [AtributoCampoPEF(Nome = "placa", Tamanho = 7)]
        public string placa { get; set; }
        /// <summary>
        /// Não Obrigatorio
        /// </summary>
        [AtributoCampoPEF(Nome = "rntrc", Tamanho = 10)]
        public string rntrc { get; set; }

       
    }
}
