namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    /// <summary>
    /// TipoPessoFiscal
    /// </summary>
    public enum TipoPessoFiscal
    {
        /// <summary>
        /// Remetente
        /// </summary>
        Remetente = 1,

        /// <summary>
        /// Destinatario
        /// </summary>
        Destinatario = 2,

        /// <summary>
        /// Consignatario
        /// </summary>
        Consignatario = 3,
    }
}
