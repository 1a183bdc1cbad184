/*
 * Approval states: pending is 1, rejected 2 and approved 3.
 */
namespace Repositorio.Entidades.IxlaNorWS.GerenciamentoTemperatura
{
    public enum SituacaoGerenciamentoTemperatura
    {
        Pendente = 1,
        Rejeitado = 2,
        Aprovado = 3
    }
}
