/*
 * Repository for arquivoedi_documento_nota that works on the caller's ContextoDados.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class arquivoedi_documento_notaRepositorio : Repositorio<arquivoedi_documento_nota>
    {
        public arquivoedi_documento_notaRepositorio(ContextoDados c) : base(c) { }
    }
}
