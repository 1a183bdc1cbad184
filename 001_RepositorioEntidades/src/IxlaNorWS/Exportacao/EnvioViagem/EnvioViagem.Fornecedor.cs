/*
 * Supplier codes for trip export; the single member is 8.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao.EnvioViagem
{
    public enum Fornecedor
    {
        Comprovei = 8
    }
}
