/*
 * Contract reference for a trip, holding only its number as an int.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public class Contrato
    {
        //000000000029
        [AtributoCampoPEF(Tamanho = 30, Nome = "numero")]
        public int numero { get; set; }
    }
}
