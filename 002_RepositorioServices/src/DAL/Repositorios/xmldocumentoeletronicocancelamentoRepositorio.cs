/*
 * Repository of xmldocumentoeletronicocancelamento rows, built over a context the caller supplies,
 * with only the base repository's operations.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class xmldocumentoeletronicocancelamentoRepositorio : Repositorio<xmldocumentoeletronicocancelamento>
    {
        public xmldocumentoeletronicocancelamentoRepositorio(ContextoDados c) : base(c) { }
    }
}
