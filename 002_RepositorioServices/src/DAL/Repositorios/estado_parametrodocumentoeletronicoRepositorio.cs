/*
 * Repository of estado_parametrodocumentoeletronico rows, built over a context the caller
 * supplies, with only the base repository's operations.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class estado_parametrodocumentoeletronicoRepositorio : Repositorio<estado_parametrodocumentoeletronico>
    {
        public estado_parametrodocumentoeletronicoRepositorio(ContextoDados c) : base(c) { }
    }
}
