/*
 * Error log categories: structure is 1, business rule 2 and warning 3.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao.SyriTix
{
    public enum TipoErroLog
    {
        Estrutura = 1,
        RegraNegocio = 2,
        Aviso = 3
    }
}
