/*
 * Tire integration targets; the only member has code 1.
 */
namespace Repositorio.Entidades.Helpers.Enums.IntegracaoPneu
{
    /// <summary>
    /// IntegracaoPneu.
    /// </summary>
    public enum IntegracaoPneu
    {
        Aferineu = 1
    }
}
