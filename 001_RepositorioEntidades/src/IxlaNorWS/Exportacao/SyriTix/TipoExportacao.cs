/*
 * Export trigger mode is manual (1) or automatic (2); there is no zero member.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao.SyriTix
{
    public enum TipoExportacao
    {
        Manual = 1,
        Automatico = 2,
    }
}
