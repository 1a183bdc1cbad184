/*
 * Repository of ediimportacao rows over the caller's context, adding no queries to the base.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class ediimportacaoRepositorio : Repositorio<ediimportacao>
    {
        public ediimportacaoRepositorio(ContextoDados c) : base(c) { }
    }
}
