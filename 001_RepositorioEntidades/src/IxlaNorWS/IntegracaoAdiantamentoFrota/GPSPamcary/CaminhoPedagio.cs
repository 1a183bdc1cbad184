/*
 * Toll route preference: shortest is 0 and the default, followed by two fastest variants.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public enum CaminhoPedagio
    {
        MaisCurto = 0,
        MaisRapidoViasPrioritarias = 1,
        MaisRapido = 2,
    }
}
