namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    /// <summary>
    /// Tipo do documento do favorecido do pagamento
    /// </summary>
    public enum TipoDocumentoPessoa
    {
        /// <summary>
        /// CNPJ = 1
        /// </summary>
        CNPJ = 1,

        /// <summary>
        /// CPF = 2
        /// </summary>
        CPF = 2,

        /// <summary>
        /// RG = 3
        /// </summary>
        RG = 3,

        /// <summary>
        /// InscricaoEstadual = 4
        /// </summary>
        InscricaoEstadual = 4,

        /// <summary>
        /// IDUnidadeCliente = 88
        /// </summary>
        IDUnidadeCliente = 88,

        /// <summary>
        /// RNTRCFisica = 5
        /// </summary>
        RNTRCFisica = 5,

        /// <summary>
        /// RNTRCJuridica = 6
        /// </summary>
        RNTRCJuridica = 6
    }
}
