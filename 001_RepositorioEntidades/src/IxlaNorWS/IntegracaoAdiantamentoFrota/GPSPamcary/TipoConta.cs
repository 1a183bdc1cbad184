/*
 * Bank account kinds: checking is 1 and savings is 2.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public enum TipoConta
    {
        ContaCorrente=1,
        ContaPoupanca=2
    }
}
