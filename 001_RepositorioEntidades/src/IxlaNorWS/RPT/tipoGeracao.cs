/*
 * Report output kind: text is 1 and PDF is 2.
 */
namespace Repositorio.Entidades.IxlaNorWS.RPT
{
    public enum tipoGeracao
    {
        Texto=1,
        PDF=2
    }
}
