/*
 * Gives the gerenciamentoservico_parametro table a repository on the shared Repositorio base, with
 * a ContextoDados built from the connection string and this entity's assembly.
 */
using System.Configuration;
using QuickConfigParametro.Entidades;
using Repositorio.DAL.Repositorios.Base;

namespace QuickConfigParametro.Repositorios
{
    public class gerenciamentoservico_parametroRepositorio : Repositorio<gerenciamentoservico_parametro>
    {
        public gerenciamentoservico_parametroRepositorio(ConnectionStringSettings settings)
            : base(new ContextoDados(settings.ConnectionString, typeof(gerenciamentoservico_parametro).Assembly), true) { }
    }
}
