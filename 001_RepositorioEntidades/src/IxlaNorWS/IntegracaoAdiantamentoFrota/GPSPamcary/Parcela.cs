using System;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    //Adiantamento 000000000278
    //Filha - 000000000521
    public class Parcela
    {
        /// <summary>
        /// ID adminsitradora para pagar parcelas
        /// Retorno necessitao no Listar Favorecido
        /// </summary>
        //000000000310
        //000000000530
        //000000000568
        [AtributoCampoPEF(Nome = "efetivacao.tipo")]
        public TipoEfetivacao efetivacaoTipo { get; set; }

        /// <summary>
        /// Dependendo do Tipo da Parcela, possuem uma regra minima de valores para pagar
        /// </summary>
        //000000000313
        //000000000532
        //000000000571
        [AtributoCampoPEF(Nome = "valor", Tamanho = 11, Decimais = 2)]
        public decimal? valor { get; set; }

        //000000000318
        [AtributoCampoPEF(Nome = "subtipo")]
        public SubTipoParcela subTipo { get; set; }

        //000000000341
        [AtributoCampoPEF(Nome = "tipo")]
        public TipoParcela tipo { get; set; }

        //000000000343
        [AtributoCampoPEF(Nome = "base")]
        public Boolean? baseAbastecimento { get; set; }

        //000000000350
        /// <summary>
        /// Status da parcela ou Adiantamento
        /// </summary>
        //000000000570
        [AtributoCampoPEF(Nome = "status.id")]
        public StatusParcela statusID { get; set; }

        //000000000353
        /// <summary>
        /// Data da Parcela no Pagamento e não do consumo
        /// </summary>
        [AtributoCampoPEF(Nome = "data",Mascara="dd/MM/yyyy", Tamanho =10)]
        public DateTime? data { get; set; }

        //000000000363
        /// <summary>
        /// 0-Nenhum, 1-Proprietario, 4-Motorista, 7-Capitão
        /// </summary>
        [AtributoCampoPEF(Nome = "favorecido.tipo.id")]
        public TipoFavorecido favorecidoTipoID { get; set; }


        /// <summary>
        /// Shares the field name favorecido.tipo.id with the enum above. Set only one of the two so
        /// the field is not sent twice.
        /// </summary>
        [AtributoCampoPEF(Nome = "favorecido.tipo.id")]
        public string favorecidoTipoIDStr { get; set; }

 
        //000000000366
        [AtributoCampoPEF(Nome = "numero.cliente", Tamanho = 10)]
        public string numeroCliente { get; set; }

        //000000000697
        [AtributoCampoPEF(Nome = "numero", Tamanho = 2)]
        public Int32? numero { get; set; }
    }
}
