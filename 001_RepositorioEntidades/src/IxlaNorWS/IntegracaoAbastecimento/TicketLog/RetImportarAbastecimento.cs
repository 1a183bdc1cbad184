/*
 * Import reply holding the transacoes list, the Entrada filters and a sucesso flag.
 */
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog
{
    public class RetImportarAbastecimento
    {
        public List<Transacao> transacoes { get; set; }
        public Entrada entrada { get; set; }
        public bool sucesso { get; set; }
    }
}
