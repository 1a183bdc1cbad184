/*
 * Installment status query request: every envInserirViagem field plus a single parcela.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public class envConsultarStatusParcela : envInserirViagem
    {
        public envConsultarStatusParcela()
        {

        }

        [AtributoCampoPEF(Nome = "parcela")]
        public Parcela parcela { get; set; }
    }
}
