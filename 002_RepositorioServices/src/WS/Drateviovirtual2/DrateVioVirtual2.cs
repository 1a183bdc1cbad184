/*
 * Calls two SOAP 1.1 operations of the company web service through the .NET SoapHttpClientProtocol
 * base: one sends a batch, the other fetches its reception result. Each method passes its
 * arguments to Invoke, which serializes them in the service namespace, posts them to Url and
 * returns the response parts.
 */
using System.ComponentModel;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace Repositorio.Services.WS.Drateviovirtual2
{
    /// <summary>
    /// SOAP 1.1 client of the company web service DrateVioVirtual2.asmx; the caller sets Url.
    /// </summary>
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "DrateVioVirtual2Soap", Namespace = Namespace)]
    public class DrateVioVirtual2 : SoapHttpClientProtocol
    {
        public const string Namespace = "http://tempuri.org/";

        [SoapDocumentMethod(Namespace + "EnviarLoteDocumentoEletronicoLote", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public RetornoDrateVioVirtual2 EnviarLoteDocumentoEletronicoLote(string chaveAcesso, int grupo, int empresa, string uf, int tipoDocumento, long numeroLote)
        {
            // The array must follow the parameter order of this method, because Invoke pairs
            // values with the parameters it reflects by name. Part 0 is the typed result.
            return (RetornoDrateVioVirtual2)Invoke(nameof(EnviarLoteDocumentoEletronicoLote), new object[] { chaveAcesso, grupo, empresa, uf, tipoDocumento, numeroLote })[0];
        }

        [SoapDocumentMethod(Namespace + "RetornoRecepcaoDocumentoEletronicoLote", RequestNamespace = Namespace, ResponseNamespace = Namespace)]
        public RetornoDrateVioVirtual2 RetornoRecepcaoDocumentoEletronicoLote(string chaveAcesso, int tipoDocumento, int grupo, int empresa, int filial, int unidade, long numeroRecibo)
        {
            return (RetornoDrateVioVirtual2)Invoke(nameof(RetornoRecepcaoDocumentoEletronicoLote), new object[] { chaveAcesso, tipoDocumento, grupo, empresa, filial, unidade, numeroRecibo })[0];
        }
    }
}
