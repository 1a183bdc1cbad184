/*
 * Event approval states: pending is 1, rejected 2 and authorized 3.
 */
namespace Repositorio.Entidades.IxlaNorWS.GerenciamentoTemperatura
{
    public enum SituacaoGerenciamentoTemperaturaEvento
    {
        Pendente = 1,
        Rejeitado = 2,
        Autorizado = 3
    }
}
