/*
 * Vehicle document origins IPVA, DPVAT and MULTAS are coded 1 to 3.
 */
namespace Repositorio.Entidades.Helpers.Enums
{
    public enum OrigemGerenciadoraDocumentalVeiculo
    {
        IPVA = 1,
        DPVAT = 2,
        MULTAS = 3
    }
}
