/*
 * Installment subtypes are coded 1 to 3, 5, 6, 8 and 9; 4 and 7 have no member, and there is no
 * zero.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public enum SubTipoParcela
    {
        Adiantamento = 1,
        Intermediaria = 2,
        SaldoFinal = 3,
        
        /// <summary>
        /// Vale-Abastecimento
        /// </summary>
        ValeAbastecimento = 5,
        Combustivel = 6,
        Diaria = 8,
        Despesa = 9
    }
}
