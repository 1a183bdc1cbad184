/*
 * Repository for desacordoprestacaoservico that works on the caller's ContextoDados.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class desacordoprestacaoservicoRepositorio : Repositorio<desacordoprestacaoservico>
    {
        public desacordoprestacaoservicoRepositorio(ContextoDados c) : base(c) { }
    }
}
