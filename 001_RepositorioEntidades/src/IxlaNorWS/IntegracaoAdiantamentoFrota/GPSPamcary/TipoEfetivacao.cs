/*
 * Settlement mode: manual is 1 and automatic is 2.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public enum TipoEfetivacao
    {
        Manual = 1,
        Automatica = 2,
    }
}
