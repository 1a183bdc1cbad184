/*
 * Payment means: card is 1 and deposit account is 2.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public enum MeioPagamento
    {
        Cartao=1,
        ContaDeposito=2
    }
}
