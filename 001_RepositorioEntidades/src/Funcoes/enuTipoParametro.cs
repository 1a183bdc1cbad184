/*
 * Parameter value kinds: text is 1, numeric 2 and date 3.
 */
namespace Repositorio.Entidades.Funcoes
{
    public enum enuTipoParametro 
    {
        Texto=1,
        Numerico=2,
        Data=3
    }
}
