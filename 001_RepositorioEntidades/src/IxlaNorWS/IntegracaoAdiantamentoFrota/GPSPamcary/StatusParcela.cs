/*
 * Installment states are 1 to 8, then 10 to 20, leaving 9 unused. Debit (10 to 12) and credit (13
 * to 15) each run process, sent, error, and 18 to 20 follow the same pattern for reversal.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public enum StatusParcela
    {
        Pendente=1,
        Liberada=2,
        Bloqueada=3,
        Excluida=4,
        Efetivada=5,
        SemFundo=6,
        Erro=7,
        EmEfetivacao=8,
        ProcessarDebito=10,
        EnviadoDebito=11,
        ErroDebito=12,
        ProcessarCredito=13,
        EnviadoCredito=14,
        ErroCredito=15,
        Autorizada=16,
        Estornada=17,
        ProcessarRetorno=18,
        EnviadoEstorno=19,
        ErroEstorno=20
    }
}
