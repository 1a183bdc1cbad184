/*
 * Toll result codes, where 0, the default value, means success.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public enum StatusPedagio
    {
        Sucesso = 0,
        Erro = 1,
        NaoRealizado = 2,
        Cancelado = 3,
    }
}
