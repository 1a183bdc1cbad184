/*
 * Repository of documentoeletronicolote_documento rows, over either the caller's context or its
 * own context opened on "ConnDB".
 */
using System;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class documentoeletronicolote_documentoRepositorio : Repositorio<documentoeletronicolote_documento>
    {
        public documentoeletronicolote_documentoRepositorio(ContextoDados c) : base(c) { }
        public documentoeletronicolote_documentoRepositorio(Action<string> log) : base(Transacao.NovoContexto(log), true) { }
    }
}
