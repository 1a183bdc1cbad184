/*
 * Values are implicit: PRODUCAO is 0 and HOMOLOGACAO is 1, so an unset value means production.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao.SyriTix
{
    public enum Ambiente
    {
        PRODUCAO,
        HOMOLOGACAO
    }
}
