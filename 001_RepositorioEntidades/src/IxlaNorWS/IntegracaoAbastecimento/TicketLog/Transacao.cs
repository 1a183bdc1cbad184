/*
 * One TicketLog fueling transaction, as listed in RetImportarAbastecimento.transacoes. Most
 * numbers are nullable, so an absent value stays null. quilometrosPorLitro, quilometrosRodados,
 * valorSaldoAnterior and codigoTipoCombustivel are not nullable: they read 0 when missing, which
 * looks the same as a real zero. Money, litres and distances are decimal, larger identifiers use
 * long?, and dates and control flags are strings.
 */
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog
{
    public class Transacao
    {
        /// <summary>
        /// Non-nullable decimal, so a transaction with no km-per-litre figure reads 0 here rather
        /// than null.
        /// </summary>
        public decimal quilometrosPorLitro { get; set; }
        public long? codigoTransacao { get; set; }
        public string cor { get; set; }
        public decimal? valorTransacao { get; set; }
        public string dataTransacao { get; set; }
        public int? codigoFamiliaVeiculo { get; set; }
        public string numeroCartao { get; set; }
        public string principal { get; set; }
        public string veiculoFabricante { get; set; }
        public string uf { get; set; }
        public string cnpjEstabelecimento { get; set; }
        public string segmentoVeiculo { get; set; }
        public string controlaHodometro { get; set; }
        public string grupoRestricaoVeiculo { get; set; }
        public decimal? litros { get; set; }
        public int? codigoLiberacaoRestricao { get; set; }
        public string grupoRestricaoTransacao { get; set; }
        public string descricaoSeriePOS { get; set; }
        public decimal quilometrosRodados { get; set; }
        public string numeroFrota { get; set; }
        public string responsavel { get; set; }
        public string placa { get; set; }
        public decimal valorSaldoAnterior { get; set; }
        public int? ano { get; set; }
        public long? codigoOrdemServico { get; set; }
        public string tipoCombustivel { get; set; }
        /// <summary>
        /// Extra labelled values come as a list of InformacaoAdicional. The property stays null if
        /// never assigned, so check it before iterating.
        /// </summary>
        public List<InformacaoAdicional> informacoesAdicionais { get; set; }
        public string nomeCidade { get; set; }
        public string numeroTerminal { get; set; }
        public int? codigoServico { get; set; }
        public string exibeMediaQuilometragem { get; set; }
        public string nomeMotorista { get; set; }
        public string nomeReduzidoEstabelecimento { get; set; }
        public string tipoFrota { get; set; }
        public string veiculoModelo { get; set; }
        public string controleDesempenho { get; set; }
        public long? codigoVeiculoCliente { get; set; }
        /// <summary>
        /// A plain int here, unlike the nullable codigoTipoCombustivel filter in
        /// EnvImportarAbastecimento.
        /// </summary>
        public int codigoTipoCombustivel { get; set; }
        public long? numeroMatriculo { get; set; }
        public decimal? quilometragemInicial { get; set; }
        public decimal? valorLitro { get; set; }
        public int? codigoUsuarioCartao { get; set; }
        public int? codigoEstabelecimento { get; set; }
        public string familiaVeiculo { get; set; }
        public decimal? quilometragem { get; set; }
        public string servico { get; set; }
        public int? codigoServicoOrdemServico { get; set; }
        public string controlaHorimetro { get; set; }
    }
}
