/*
 * Repository for arquivoedi_documento that works on the caller's ContextoDados.
 */
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class arquivoedi_documentoRepositorio : Repositorio<arquivoedi_documento>
    {
        public arquivoedi_documentoRepositorio(ContextoDados c) : base(c) { }
    }
}
