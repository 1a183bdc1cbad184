using System;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class conhecimentoRepositorio : Repositorio<conhecimento>
    {
        public conhecimentoRepositorio(ContextoDados c) : base(c) { }
        public conhecimentoRepositorio(Action<string> log) : base(Transacao.NovoContexto(log), true) { }
    }
}
