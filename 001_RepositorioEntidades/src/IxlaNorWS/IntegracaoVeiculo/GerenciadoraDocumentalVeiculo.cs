/*
 * Vehicle document manager; its only member has code 1.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoVeiculo
{
    public enum GerenciadoraDocumentalVeiculo
    {
        SmarTec = 1
    }
}
