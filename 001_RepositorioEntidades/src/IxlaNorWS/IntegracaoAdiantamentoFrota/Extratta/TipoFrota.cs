/*
 * Fleet kinds; 0 means not informed and is also the default.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public enum TipoFrota
    {
        NaoInformado = 0,
        Propria = 1,
        Terceiros = 2,
        Agregado = 3
    }
}
