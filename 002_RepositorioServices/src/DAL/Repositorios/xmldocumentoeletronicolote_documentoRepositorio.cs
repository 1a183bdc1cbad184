/*
 * Repository of xmldocumentoeletronicolote_documento rows, built over a context the caller
 * supplies, with only the base repository's operations.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class xmldocumentoeletronicolote_documentoRepositorio : Repositorio<xmldocumentoeletronicolote_documento>
    {
        public xmldocumentoeletronicolote_documentoRepositorio(ContextoDados c) : base(c) { }
    }
}
