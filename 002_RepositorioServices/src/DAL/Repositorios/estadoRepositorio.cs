using System;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class estadoRepositorio : Repositorio<estado>
    {
        public estadoRepositorio(ContextoDados c) : base(c) { }
        public estadoRepositorio(Action<string> log) : base(Transacao.NovoContexto(log), true) { }
    }
}
