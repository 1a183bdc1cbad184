/*
 * Field data types for EDI import layouts, numbered 1 through 6.
 */
namespace Repositorio.Entidades.Helpers.ImportacaoEDI
{
    public enum TipoCampo
    {
        Inteiro = 1,
        Decimal = 2,
        Alfanumerico = 3,
        Data = 4,
        Hora = 5,
        DataHora= 6
    }
}
