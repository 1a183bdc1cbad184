/*
 * Request filters for a TicketLog fueling import. codigoCliente is a plain int, so it always holds
 * a value, 0 if never set. Every other numeric filter is int? and stays null when not chosen. The
 * date range, card number, plate and flag-like fields such as considerarTransacao,
 * controlaHorimetro and controlaHodometro are strings, so the caller sets their format.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog
{
    public class EnvImportarAbastecimento
    {
        public int codigoCliente { get; set; }
        public int? codigoTipoCartao { get; set; }
        public string dataTransacaoInicial { get; set; }
        public string dataTransacaoFinal { get; set; }
        public string numeroCartao { get; set; }
        public int? codigoServico { get; set; }
        public string descricaoModelo { get; set; }
        public string fabricanteModelo { get; set; }
        public string placa { get; set; }
        public int? codigoTipoCombustivel { get; set; }
        public int? codigoTipoFrota { get; set; }
        public string numeroFrota { get; set; }
        public string considerarTransacao { get; set; }
        public string nomeCidade { get; set; }
        public int? codigoCidadeIBGE { get; set; }
        public string uf { get; set; }
        public string tipoEstabelecimento { get; set; }
        public int? codigoGrupoRestricao { get; set; }
        public string tipoFamiliaVeiculo { get; set; }
        public int? codigoFamiliaVeiculo { get; set; }
        public int? codigoResponsavel { get; set; }
        public string controlaHorimetro { get; set; }
        public string controlaHodometro { get; set; }
        public string ordem { get; set; }
        public string validacao { get; set; }
    }
}
