/*
 * Label and description pair listed in Transacao.informacoesAdicionais.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog
{
    public class InformacaoAdicional
    {
        public string descricaoIA { get; set; }
        public string labelIA { get; set; }
    }
}
