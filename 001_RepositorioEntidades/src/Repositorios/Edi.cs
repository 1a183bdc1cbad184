using System.Collections.Generic;
using System.IO;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// One interchange layout: each layout reads its file into pre-invoices.
    /// </summary>
    public abstract class Edi
    {
        public abstract List<pre_notafiscalsimples> trataArquivo(StreamReader pArquivo);

        public abstract pre_notafiscalsimples incluiPreNota();

        public abstract string retornoIdentificacaoIntercambio(StreamReader pArquivo);
    }
}
