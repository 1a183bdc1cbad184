using System;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class ediimportacaoRepositorio : Repositorio<ediimportacao>
    {
        public ediimportacaoRepositorio(ContextoDados c) : base(c) { }
        public ediimportacaoRepositorio(Action<string> log) : base(Transacao.NovoContexto(log), true) { }
    }
}
