/*
 * Request for inserting a trip in the GPSPamcary payloads, and base class of the installment
 * payment and status query requests. It gathers trip id, installments, contracting party, unit,
 * contract, vehicles, dates, route, toll, documents, card and counts. Each field carries an
 * AtributoCampoPEF giving its external name and, where set, size, mask or regex. The nested types
 * follow the same pattern, so a request is a tree of tagged objects.
 */
using System;
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public class envInserirViagem
    {
        /// <summary>
        /// id is a string of up to ten characters limited to digits by the regex, so a value like
        /// "0000012345" keeps its leading zeros.
        /// </summary>
        [AtributoCampoPEF(Tamanho = 10, Nome = "id", ValidadorRegex = "^[0-9]+$")]
        public string id { get; set; }

        /// <summary>
        /// Nothing here derives ParcelaQuantidade from parcelaN, so the list and the count are set
        /// separately.
        /// </summary>
        [AtributoCampoPEF(Nome = "parcelaN")]
        public List<Parcela> parcelaN { get; set; }

        [AtributoCampoPEF(Nome = "contratante")]
        public Contratante contratante { get; set; }

        [AtributoCampoPEF(Nome = "unidade")]
        public Unidade unidade { get; set; }

        [AtributoCampoPEF(Tamanho = 30, Nome = "id.cliente")]
        public long idCliente { get; set; }

        [AtributoCampoPEF(Nome = "contrato")]
        public Contrato contrato { get; set; }

        [AtributoCampoPEF(Nome = "veiculoN")]
        public List<Veiculo> veiculoN { get; set; }

        [AtributoCampoPEF(Nome = "veiculo.categoria", Tamanho = 3)]
        public string veiculoCategoria { get; set; }

        [AtributoCampoPEF(Nome = "veiculo.categoria.eixo.suspenso", Tamanho = 3)]
        public string veiculoCategoriaEixoSuspenso { get; set; }

        /// <summary>
        /// This one-character indicator, like contratacaoTipo and distanciaKm, carries the
        /// Resolucao5867_2019 flag.
        /// </summary>
        [AtributoCampoPEF(Nome = "veiculo.altodesempenho.indicador", Tamanho = 1, Resolucao5867_2019 = true)]
        public string veiculoAltodesempenho { get; set; }

        [AtributoCampoPEF(Nome = "origem.eixo.indicador", Tamanho = 1)]
        public string origemEixoIndicador { get; set; }

        [AtributoCampoPEF(Nome = "destino.eixo.indicador", Tamanho = 1)]
        public string destinoEixoIndicador { get; set; }

        [AtributoCampoPEF(Nome = "veiculo.placa", Tamanho = 7)]
        public string veiculoPlaca { get; set; }

        /// <summary>
        /// Both dates are nullable so they can be left out. When set, the dd/MM/yyyy mask yields
        /// exactly the ten characters allowed by Tamanho.
        /// </summary>
        [AtributoCampoPEF(Nome = "data.partida", Tamanho = 10, Mascara = "dd/MM/yyyy")]
        public DateTime? dtPartida { get; set; }


        [AtributoCampoPEF(Nome = "data.termino", Tamanho = 10, Mascara = "dd/MM/yyyy")]
        public DateTime? dtTermino { get; set; }

        [AtributoCampoPEF(Nome = "contratacao.tipo", Tamanho = 1, Resolucao5867_2019 = true)]
        public string contratacaoTipo { get; set; }

        [AtributoCampoPEF(Nome = "distancia.km", Tamanho = 10, Resolucao5867_2019 = true)]
        public decimal? distanciaKm { get; set; }

        /// <summary>
        /// Origin and destination are split into separate city, state and country properties here.
        /// pontoN instead holds OrigemDestino objects that group the same three.
        /// </summary>
        [AtributoCampoPEF(Nome = "origem.cidade")]
        public Cidade origemCidade { get; set; }

        [AtributoCampoPEF(Nome = "destino.cidade")]
        public Cidade destinoCidade { get; set; }

        [AtributoCampoPEF(Nome = "origem.estado")]
        public Estado origemEstado { get; set; }

        [AtributoCampoPEF(Nome = "destino.estado")]
        public Estado destinoEstado { get; set; }

        [AtributoCampoPEF(Nome = "origem.pais")]
        public Pais origemPais { get; set; }

        [AtributoCampoPEF(Nome = "destino.pais")]
        public Pais destinoPais { get; set; }

        /// <summary>
        /// Toll settings for the trip. Pedagio has its own cartao, separate from the trip-level
        /// cartao below.
        /// </summary>
        [AtributoCampoPEF(Nome = "pedagio")]
        public Pedagio pedagio { get; set; }

        /// <summary>
        /// Lista doc imprimir quantidade
        /// </summary>
        [AtributoCampoPEF(Nome = "documentoN")]
        public List<DocumentoViagem> documentoN { get; set; }

        [AtributoCampoPEF(Nome = "pontoN")]
        public List<OrigemDestino> pontoN { get; set; }

        /// <summary>
        /// Like DocumentoQuantidade, this count is nullable and is not computed from its list.
        /// </summary>
        [AtributoCampoPEF(Nome = "parcela.qtde")]
        public Int32? ParcelaQuantidade { get; set; }

        [AtributoCampoPEF(Nome = "indicador.provedor.certificacao", Tamanho = 2)]
        public string indicadorProvedorCertificacao { get; set; }

        /// <summary>
        /// Allows up to 4000 characters, far more than any other field in this request.
        /// </summary>
        [AtributoCampoPEF(Nome = "comprovacao.observacao", Tamanho = 4000)]
        public string comprovacaoObservacao { get; set; }

        [AtributoCampoPEF(Nome = "cartao")]
        public Cartao cartao { get; set; }

        /// <summary>
        /// Quantidade de Documentos Imprimir
        /// </summary>
        [AtributoCampoPEF(Nome = "documento.qtde")]
        public Int32? DocumentoQuantidade { get; set; }


    }
}
