/*
 * Temperature event kinds: load start is 1 and load end is 2.
 */
namespace Repositorio.Entidades.IxlaNorWS.GerenciamentoTemperatura
{
    public enum TipoEvento
    {
        InicioCarga = 1,
        FimCarga = 2
    }
}
