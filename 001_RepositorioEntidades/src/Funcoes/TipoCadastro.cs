/*
 * Codes 1 and 2 tell a person record from a vehicle record.
 */
namespace Repositorio.Entidades.Funcoes
{
    public enum TipoCadastro
    {
        Pessoa=1,
        Veiculo=2
    }
}
