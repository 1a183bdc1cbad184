/*
 * Import record states: pending is 1, processed 2 and failed 3.
 */
namespace Repositorio.Entidades.Helpers.Enums.EdiImportacao
{
    public enum Status
    {
        Pendente = 1,
        Processado = 2,
        ComErro = 3,
    }
}
