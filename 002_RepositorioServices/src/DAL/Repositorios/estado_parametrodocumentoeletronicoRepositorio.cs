using System;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class estado_parametrodocumentoeletronicoRepositorio : Repositorio<estado_parametrodocumentoeletronico>
    {
        public estado_parametrodocumentoeletronicoRepositorio(ContextoDados c) : base(c) { }
        public estado_parametrodocumentoeletronicoRepositorio(Action<string> log) : base(Transacao.NovoContexto(log), true) { }
    }
}
