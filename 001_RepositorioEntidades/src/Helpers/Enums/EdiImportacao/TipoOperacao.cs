/*
 * Overwrite is 0, and the arithmetic operations take codes 4 through 7.
 */
namespace Repositorio.Entidades.Helpers.Enums.EdiImportacao
{
    public enum TipoOperacao
    {
        Sobreescrever = 0,
        Somar = 4,
        Subtrair = 5,
        Dividir = 6,
        Multiplicar = 7,
    }
}
