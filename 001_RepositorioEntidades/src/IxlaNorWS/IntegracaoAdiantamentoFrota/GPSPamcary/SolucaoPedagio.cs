namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    /// <summary>
    /// No member has the value 0, so an unset field names no toll solution.
    /// </summary>
    public enum SolucaoPedagio
    {
        /// <summary>
        /// DBTrans
        /// </summary>
        DBTrans = 1,

        /// <summary>
        /// Bradesco
        /// </summary>
        Bradesco = 2,

        /// <summary>
        /// Repom
        /// </summary>
        Repom = 3,

        /// <summary>
        /// SemParaViaFacil
        /// </summary>
        SemParaViaFacil = 4,

        /// <summary>
        /// PAMCARD
        /// </summary>
        PAMCARD = 5,

        /// <summary>
        /// TAG
        /// </summary>
        TAG = 6,
    }
}
