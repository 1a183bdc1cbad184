/*
 * Version selector with two values: V1 is 1 and V2 is 2.
 */
namespace Repositorio.Entidades.Helpers.Enums
{
    public enum Versao
    {
        V1 = 1,
        V2 = 2
    }
}
