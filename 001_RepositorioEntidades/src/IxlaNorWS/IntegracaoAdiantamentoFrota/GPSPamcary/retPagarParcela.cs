/*
 * Reply to an installment payment, adding nothing to its retInserirViagem base.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public class retPagarParcela : retInserirViagem
    {
        public retPagarParcela()
        {
        }
    }
}
