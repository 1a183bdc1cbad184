using System;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class empresa_configuracaoRepositorio : Repositorio<empresa_configuracao>
    {
        public empresa_configuracaoRepositorio(ContextoDados c) : base(c) { }
        public empresa_configuracaoRepositorio(Action<string> log) : base(Transacao.NovoContexto(log), true) { }
    }
}
