/*
 * Repository of xmldocumentoeletronicolote rows over the caller's context, adding nothing to the
 * base.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class xmldocumentoeletronicoloteRepositorio : Repositorio<xmldocumentoeletronicolote>
    {
        public xmldocumentoeletronicoloteRepositorio(ContextoDados c) : base(c) { }
    }
}
