using System;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class documentoeletronicoeventoregistradoRepositorio : Repositorio<documentoeletronicoeventoregistrado>
    {
        public documentoeletronicoeventoregistradoRepositorio(ContextoDados c) : base(c) { }
        public documentoeletronicoeventoregistradoRepositorio(Action<string> log) : base(Transacao.NovoContexto(log), true) { }
    }
}
