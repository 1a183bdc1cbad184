namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    /// <summary>
    /// The values 4, 5 and 7 are skipped; the numbers that are used are the same as in
    /// SubTipoParcela.
    /// </summary>
    public enum TipoParcela
    {
        //1=Adiantamento,2=Intermediaria,3=Saldo Final
        Adiantamento = 1,
        Intermediaria = 2,
        SaldoFinal = 3,

        /// <summary>
        /// Combustivel
        /// </summary>
        Combustivel = 6,

        /// <summary>
        /// Diaria
        /// </summary>
        Diaria = 8,

        /// <summary>
        /// Despesa
        /// </summary>
        Despesa = 9,
    }
}
