/*
 * Repository for cadastrointegracao that works on the caller's ContextoDados.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class cadastrointegracaoRepositorio : Repositorio<cadastrointegracao>
    {
        public cadastrointegracaoRepositorio(ContextoDados c) : base(c) { }
    }
}
