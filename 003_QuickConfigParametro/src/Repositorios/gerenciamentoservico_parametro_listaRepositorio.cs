/*
 * Gives the gerenciamentoservico_parametro_lista table a repository on the shared Repositorio
 * base, with a ContextoDados built from the connection string and this entity's assembly.
 */
using System.Configuration;
using QuickConfigParametro.Entidades;
using Repositorio.DAL.Repositorios.Base;

namespace QuickConfigParametro.Repositorios
{
    public class gerenciamentoservico_parametro_listaRepositorio : Repositorio<gerenciamentoservico_parametro_lista>
    {
        public gerenciamentoservico_parametro_listaRepositorio(ConnectionStringSettings settings)
            : base(new ContextoDados(settings.ConnectionString, typeof(gerenciamentoservico_parametro_lista).Assembly), true) { }
    }
}
