using System;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Funcoes;

namespace Repositorio.DAL.Funcoes
{
    /// <summary>
    /// Calls fnc_coleta_processar_importacao_arquivoedi_notfis on the caller's context (and transaction).
    /// </summary>
    public class fnc_coleta_processar_importacao_arquivoedi_notfisFuncao : IDisposable
    {
        private readonly ContextoDados contexto;

        public fnc_coleta_processar_importacao_arquivoedi_notfisFuncao(ContextoDados pContexto)
        {
            contexto = pContexto;
        }

        /// <summary>
        /// Processes the staged notes that usuario marked for the given group, company, branch and unit.
        /// </summary>
        public fnc_coleta_processar_importacao_arquivoedi_notfis Executar(int usuario, int? grupo, int? empresa, int? filial, int? unidade)
        {
            return contexto.Funcao<fnc_coleta_processar_importacao_arquivoedi_notfis>("fnc_coleta_processar_importacao_arquivoedi_notfis",
                (usuario, "integer"), (grupo, "integer"), (empresa, "integer"), (filial, "integer"),
                (unidade, "integer"))[0];
        }

        /// <summary>The context belongs to the caller's transaction, which disposes it.</summary>
        public void Dispose() { }
    }
}
