/*
 * Payment origin has the values 0 and 1, so an unset field reads as 0.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public enum OrigemPagamento
    {
        Extratta = 0,
        TMS = 1,
    }
}
