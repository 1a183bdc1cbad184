/*
 * Repository of documentoeletronicoeventoregistrado rows over a context the caller supplies, with
 * only the base repository's operations.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class documentoeletronicoeventoregistradoRepositorio : Repositorio<documentoeletronicoeventoregistrado>
    {
        public documentoeletronicoeventoregistradoRepositorio(ContextoDados c) : base(c) { }
    }
}
