/*
 * Sparse document type codes listed out of numeric order. Several share numbers with the helper
 * TipoDocumento enum, such as Conhecimento 6 and Recibo 8, but the two types are distinct.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota
{
    public enum TipoDocumento
    {
        Conhecimento = 6,
        NotaFiscalServico = 10,
        Coleta = 27,
        NotaFiscalSaida = 12,
        ConhecimentoInternacional = 13,
        RedespachoRecebido = 11,
        AdiantamentoViagemDaFrotaPropria = 51,
        Recibo = 8,
        NotaFiscalCliente = 123,

        /// <summary>
        /// Para acerto de viagens
        /// </summary>
        ManifestoCarga = 23,
    }
}
