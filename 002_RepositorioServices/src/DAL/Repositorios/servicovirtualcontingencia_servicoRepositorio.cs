/*
 * Repository of servicovirtualcontingencia_servico rows, built over a context the caller supplies,
 * with only the base repository's operations.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class servicovirtualcontingencia_servicoRepositorio : Repositorio<servicovirtualcontingencia_servico>
    {
        public servicovirtualcontingencia_servicoRepositorio(ContextoDados c) : base(c) { }
    }
}
