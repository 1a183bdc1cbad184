using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Repositorios
{
    public class arquivoedi_importadoRepositorio : Repositorio<arquivoedi_importado>
    {
        public arquivoedi_importadoRepositorio(ContextoDados c) : base(c) { }

        /// <summary>
        /// Sets situacaoimportado of the file and writes it at once, inside the context's transaction.
        /// </summary>
        public void atualizaProcessada(long id, int situacao)
        {
            arquivoedi_importado arquivo = Find(id);
            arquivo.situacaoimportado = situacao;
            Atualizar(arquivo, nameof(arquivoedi_importado.situacaoimportado));
            SaveAll();
        }
    }
}
