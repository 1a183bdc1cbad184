/*
 * Calculation kinds for freight values and deductions. Outros is 0 and the default, 1 to 11 cover
 * freight, taxes and discounts, 20 is a cancellation discount, and 49 to 51 cover the bank fee,
 * toll and advance.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota
{
    public enum TipoCalculo
    {
        Outros = 0,
        ValorFrete = 1,
        INSS = 2,
        IRRF = 3,
        SestSenat = 4,
        SaldoFrete = 5,

        /// <summary>
        /// Desconto Vale Pedágio
        /// </summary>
        DescValePedagio = 6,
        GratificacaoPF = 7,
        GratificacaoPJ = 8,
        DescCooperativa = 9,
        DescRecibo = 10,
        DescRecServico = 11,
        DescCancelamento = 20,

        TarifaBancaria = 49,
        Pedagio = 50,
        Adiantamento = 51,
    }
}
