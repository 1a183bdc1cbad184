using System;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class xmldocumentoeletronicocancelamentoRepositorio : Repositorio<xmldocumentoeletronicocancelamento>
    {
        public xmldocumentoeletronicocancelamentoRepositorio(ContextoDados c) : base(c) { }
        public xmldocumentoeletronicocancelamentoRepositorio(Action<string> log) : base(Transacao.NovoContexto(log), true) { }
    }
}
