/*
 * Payment states start at 0, so an unset value reads as Aberto.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public enum StatusPagamento
    {
        Aberto = 0,
        Bloqueado = 1,
        Baixado = 2,
        Cancelado = 3,
    }
}
