/*
 * Gives the gerenciamentoservico table a repository on the shared Repositorio base, with a
 * ContextoDados built from the connection string and this entity's assembly.
 */
using System.Configuration;
using QuickConfigParametro.Entidades;
using Repositorio.DAL.Repositorios.Base;

namespace QuickConfigParametro.Repositorios
{
    public class gerenciamentoservicoRepositorio : Repositorio<gerenciamentoservico>
    {
        public gerenciamentoservicoRepositorio(ConnectionStringSettings settings)
            : base(new ContextoDados(settings.ConnectionString, typeof(gerenciamentoservico).Assembly), true) { }
    }
}
