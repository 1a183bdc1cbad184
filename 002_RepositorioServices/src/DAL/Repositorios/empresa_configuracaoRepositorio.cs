/*
 * Repository of empresa_configuracao rows, built over the caller's context and adding nothing to
 * the base.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class empresa_configuracaoRepositorio : Repositorio<empresa_configuracao>
    {
        public empresa_configuracaoRepositorio(ContextoDados c) : base(c) { }
    }
}
