using System;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class cadastrointegracaoRepositorio : Repositorio<cadastrointegracao>
    {
        public cadastrointegracaoRepositorio(ContextoDados c) : base(c) { }
        public cadastrointegracaoRepositorio(Action<string> log) : base(Transacao.NovoContexto(log), true) { }
    }
}
