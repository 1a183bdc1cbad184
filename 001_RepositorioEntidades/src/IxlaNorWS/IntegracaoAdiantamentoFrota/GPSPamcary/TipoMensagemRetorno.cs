namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    /// <summary>
    /// No member has the value 0, so an unset field matches neither message type.
    /// </summary>
    public enum TipoMensagemRetorno
    {
        /// <summary>
        /// Informativo
        /// </summary>
        Informativo = 1,

        /// <summary>
        /// Rejeicao
        /// </summary>
        Rejeicao = 2,
    }
}
