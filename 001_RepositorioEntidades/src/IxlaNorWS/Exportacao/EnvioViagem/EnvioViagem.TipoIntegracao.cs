/*
 * Trip export integration code; its one member has the value 39.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao.EnvioViagem
{
    public enum TipoIntegracao
    {
        Comprovei = 39
    }
}
