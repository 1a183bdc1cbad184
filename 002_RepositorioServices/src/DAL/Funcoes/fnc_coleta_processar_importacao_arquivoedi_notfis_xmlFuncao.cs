using System;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Funcoes;

namespace Repositorio.DAL.Funcoes
{
    /// <summary>
    /// Calls fnc_coleta_processar_importacao_arquivoedi_notfis_xml on the caller's context (and transaction).
    /// </summary>
    public class fnc_coleta_processar_importacao_arquivoedi_notfis_xmlFuncao : IDisposable
    {
        private readonly ContextoDados contexto;

        public fnc_coleta_processar_importacao_arquivoedi_notfis_xmlFuncao(ContextoDados pContexto)
        {
            contexto = pContexto;
        }

        /// <summary>The NF-e's fields for the access key, or erro with a message.</summary>
        public fnc_coleta_processar_importacao_arquivoedi_notfis_xml Executar(string chaveacesso)
        {
            return contexto.Funcao<fnc_coleta_processar_importacao_arquivoedi_notfis_xml>("fnc_coleta_processar_importacao_arquivoedi_notfis_xml",
                (chaveacesso, "varchar"))[0];
        }

        /// <summary>The context belongs to the caller's transaction, which disposes it.</summary>
        public void Dispose() { }
    }
}
