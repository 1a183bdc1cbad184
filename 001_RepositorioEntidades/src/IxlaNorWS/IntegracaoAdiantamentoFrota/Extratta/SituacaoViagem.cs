/*
 * Trip states run 1 to 5 with no zero, so the default matches no member.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public enum SituacaoViagem
    {
        Pendente = 1,
        EmAberto = 2,
        Finalizada = 3,
        Cancelado = 4,
        Ativa = 5
    }
}
