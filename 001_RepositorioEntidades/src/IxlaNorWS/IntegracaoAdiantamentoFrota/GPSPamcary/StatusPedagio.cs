/*
 * Toll states run 1 to 8 with no zero, so the default matches no member.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public enum StatusPedagio
    {
        Pendente=1,
        Liberado=2,
        Bloqueado=3,
        Excluido=4,
        Carregado=5,
        SemFundo=6,
        Erro=7,
        Autorizado=8
    }
}
