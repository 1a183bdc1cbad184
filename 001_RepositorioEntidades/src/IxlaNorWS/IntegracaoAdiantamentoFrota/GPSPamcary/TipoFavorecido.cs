/*
 * Payee roles: contracted is 1, subcontractor 2 and driver 3.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public enum TipoFavorecido
    {
        Contratado = 1,
        SubContratante = 2,
        Motorista = 3,
    }
}
