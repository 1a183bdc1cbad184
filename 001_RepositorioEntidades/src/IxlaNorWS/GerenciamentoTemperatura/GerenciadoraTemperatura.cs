/*
 * HTTP verbs for temperature-service calls, plus an enum whose single member is provider code 1.
 */
namespace Repositorio.Entidades.IxlaNorWS.GerenciamentoTemperatura
{
    public enum TipoWS
    {
        POST = 1,
        GET = 2,
        PATCH = 3,
        PUT = 4
    }

    public enum GerenciadoraTemperatura
    {
        Neokohm = 1
    }
}
