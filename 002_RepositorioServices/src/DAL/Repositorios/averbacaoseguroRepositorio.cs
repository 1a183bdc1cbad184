/*
 * Repository for averbacaoseguro. It either joins the caller's context or builds its own from
 * Transacao.NovoContexto with the given log callback.
 */
using System;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class averbacaoseguroRepositorio : Repositorio<averbacaoseguro>
    {
        public averbacaoseguroRepositorio(ContextoDados c) : base(c) { }
        public averbacaoseguroRepositorio(Action<string> log) : base(Transacao.NovoContexto(log), true) { }
    }
}
