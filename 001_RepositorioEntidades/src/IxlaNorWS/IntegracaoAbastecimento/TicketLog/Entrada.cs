/*
 * A subset of the EnvImportarAbastecimento filters, held in RetImportarAbastecimento.entrada.
 * Unlike that request, codigoTipoCartao here is a plain int, so a missing value reads 0.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog
{
    public class Entrada
    {
        public string dataTransacaoInicial { get; set; }
        public string dataTransacaoFinal { get; set; }
        public string validacao { get; set; }
        public int codigoCliente { get; set; }
        public string ordem { get; set; }
        public int codigoTipoCartao { get; set; }
        public string considerarTransacao { get; set; }
    }
}
