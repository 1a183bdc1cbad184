/*
 * Integration channels Email, BHYS and multiCTe are numbered 1 to 3.
 */
namespace Repositorio.Entidades.Helpers.Enums
{
    /// <summary>
    /// TipoIntegracao.
    /// </summary>
    public enum TipoIntegracao
    {
        Email = 1,
        BHYS = 2,
        multiCTe = 3
    }
}
