/*
 * Wrapper holding one ApInvoiceHeaderInfo, the counterpart of ExtensionContentAR.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao.SyriTix
{
    public class ExtensionContentAP
    {
        public ApInvoiceHeaderInfo ApInvoiceHeaderInfo { get; set; }

    }
}
