/*
 * Repository for conhecimento that works on the caller's ContextoDados.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class conhecimentoRepositorio : Repositorio<conhecimento>
    {
        public conhecimentoRepositorio(ContextoDados c) : base(c) { }
    }
}
