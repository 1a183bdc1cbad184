/*
 * Codes 1 and 2 choose between inserting and updating a record.
 */
namespace Repositorio.Entidades.Funcoes
{
    public enum InsertOrUpdate
    {
        Insert=1,
        Update=2
    }
}
