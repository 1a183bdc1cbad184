/*
 * Integration partner codes run 1 through 10, then jump to 32, so a code can't be worked out from
 * a member's position.
 */
namespace Repositorio.Entidades.Helpers.Enums.CadastroIntegracao
{
    public enum TipoIntegracao
    {
        PetrobrasBR = 1,
        Lorsanex = 2,
        Senior = 3,
        iDATA = 4,
        VALECARD = 5,
        EASYDOC = 6,
        FleetCor = 7,
        CTAPlus = 8,
        PortalCtf = 9,
        PraticSistemas = 10,
        SmarTec = 32,
    }
}
