/*
 * Import source channels, numbered from email (1) through web service (5).
 */
namespace Repositorio.Entidades.Helpers.Enums.EdiImportacao
{
    public enum Tipo
    {
        Email = 1,
        Diretorio = 2,
        FTP = 3,
        SFTP = 4,
        WebService = 5
    }
}
