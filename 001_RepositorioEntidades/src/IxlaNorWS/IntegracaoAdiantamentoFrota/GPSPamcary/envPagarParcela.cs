/*
 * Installment payment request that adds nothing, reusing every envInserirViagem field as is.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public class envPagarParcela : envInserirViagem
    {
        public envPagarParcela()
        {

        }
    }
}
