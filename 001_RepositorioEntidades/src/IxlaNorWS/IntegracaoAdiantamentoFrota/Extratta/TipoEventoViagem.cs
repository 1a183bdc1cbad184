/*
 * Trip event kinds run from 0 to 5, so an unset value reads as Adiantamento.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public enum TipoEventoViagem
    {
        Adiantamento = 0,
        Saldo = 1,
        Estadia = 2,
        RPA = 3,
        TarefasANTT = 4,
        Abastacimento = 5
    }
}
