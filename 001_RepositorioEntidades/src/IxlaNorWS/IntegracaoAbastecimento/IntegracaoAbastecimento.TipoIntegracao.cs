/*
 * Fueling integration codes 37 and 8; the 8 matches the same-named member of the registration
 * integration enum.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento
{
    public enum TipoIntegracao
    {
        TicketLog = 37,
        CTAPlus = 8
    }
}
