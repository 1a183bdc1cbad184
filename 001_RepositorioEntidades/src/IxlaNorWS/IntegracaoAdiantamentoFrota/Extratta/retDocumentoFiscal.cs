using System;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    /// <summary>
    /// Links a provider document id back to the fiscal document number that was sent.
    /// </summary>
    public class retDocumentoFiscal
    {
        /// <summary>
        /// Id Viagem Documento Retornado
        /// </summary>
        public Nullable<decimal> idViagemDocumento { get; set; }
        /// <summary>
        /// Número do documento Retornado
        /// </summary>
        public Nullable<decimal> numeroDocumento { get; set; }
    }
}
