/*
 * Implicit values make SIM 0 and NAO 1, so an unset value reads as SIM.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao.SyriTix
{
    public enum GerarComErro
    {
        SIM,
        NAO
    }
}
