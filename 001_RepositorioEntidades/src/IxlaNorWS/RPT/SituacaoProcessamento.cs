namespace Repositorio.Entidades.IxlaNorWS.RPT
{
    /// <summary>
    /// SituacaoProcessamento
    /// </summary>
    public enum SituacaoProcessamento
    {
        /// <summary>
        /// Sucesso=100
        /// </summary>
        Sucesso = 100,

        /// <summary>
        /// Erro = 400
        /// </summary>
        Erro = 400,

        /// <summary>
        /// UmOuMaisDocumentosComErro = 401
        /// </summary>
        UmOuMaisDocumentosComErro = 401
    }

    /// <summary>
    /// SituacaoProcessamentoDocumento
    /// </summary>
    public enum SituacaoProcessamentoDocumento
    {
        /// <summary>
        /// Sucesso=100
        /// </summary>
        Sucesso = 100,

        /// <summary>
        /// Erro = 400
        /// </summary>
        Erro = 400
    }
}
