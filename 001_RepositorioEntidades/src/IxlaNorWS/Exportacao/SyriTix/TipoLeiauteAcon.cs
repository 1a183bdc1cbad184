/*
 * Layout kinds AR, AP and GLVoucher are coded 1 to 3.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao.SyriTix
{
    public enum TipoLeiauteAcon
    {
        AR = 1,
        AP = 2,
        GLVoucher = 3
    }
}
