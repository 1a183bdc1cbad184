/*
 * Repository of estado rows over the caller's context, adding nothing to the base.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class estadoRepositorio : Repositorio<estado>
    {
        public estadoRepositorio(ContextoDados c) : base(c) { }
    }
}
