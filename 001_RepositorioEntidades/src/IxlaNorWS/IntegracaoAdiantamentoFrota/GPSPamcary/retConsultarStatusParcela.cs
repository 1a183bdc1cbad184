/*
 * Reply to an installment status query, adding nothing to its retInserirViagem base.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public class retConsultarStatusParcela : retInserirViagem
    {
        public retConsultarStatusParcela()
        {
            
        }
    }
}
