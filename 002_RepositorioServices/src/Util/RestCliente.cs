using System;
using System.IO;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace Repositorio.Util
{
    public enum HttpVerb { POST }

    /// <summary>
    /// HttpClient: a service that answers in its body whatever the HTTP status (SOAP of the tax
    /// authority); IxlaNorWS: the company web service, where only a 2xx status is a success.
    /// </summary>
    public enum TipoClient { HttpClient, IxlaNorWS }

    /// <summary>
    /// SUCESSO: IxlaNorWS answered 2xx; Retorno_do_WebService: an HttpClient service answered;
    /// ERRO: no answer, or IxlaNorWS answered another status.
    /// </summary>
    public enum SituacaoRetorno { SUCESSO, Retorno_do_WebService, ERRO }

    public class RestRetorno
    {
        public SituacaoRetorno situacao { get; set; }
        public string descricaoRetorno { get; set; }
        public string responseValue { get; set; }
    }

    /// <summary>
    /// One HTTP request: postDados as the body (UTF-8), with the content type and, when given, the
    /// client certificate.
    /// </summary>
    public class RestCliente
    {
        private readonly string apiUrl;
        private readonly HttpVerb apiMethod;
        private readonly string contentType;
        private readonly X509Certificate2 certificado;
        private readonly bool keepAlive;

        public string postDados { get; set; }

        public RestCliente(string apiUrl, HttpVerb apiMethod, string contentType, X509Certificate2 certificado = null, bool keepAlive = true)
        {
            this.apiUrl = apiUrl;
            this.apiMethod = apiMethod;
            this.contentType = contentType;
            this.certificado = certificado;
            this.keepAlive = keepAlive;
        }

        /// <param name="aceitarCertificadoServidor">The server's certificate is not checked (tax authorities' chains are often not in the store).</param>
        public RestRetorno MakeRequest(TipoClient tipoClient, bool aceitarCertificadoServidor, SecurityProtocolType protocolo)
        {
            ServicePointManager.SecurityProtocol = protocolo;
            var requisicao = (HttpWebRequest)WebRequest.Create(apiUrl);
            requisicao.Method = apiMethod.ToString();
            requisicao.ContentType = contentType;
            requisicao.KeepAlive = keepAlive;
            if (certificado != null)
                requisicao.ClientCertificates.Add(certificado);
            if (aceitarCertificadoServidor)
                requisicao.ServerCertificateValidationCallback = (s, c, cadeia, erros) => true;
            try
            {
                if (postDados != null)
                {
                    byte[] corpo = Encoding.UTF8.GetBytes(postDados);
                    using (var saida = requisicao.GetRequestStream())
                        saida.Write(corpo, 0, corpo.Length);
                }
                else
                    requisicao.ContentLength = 0;
                using (var resposta = (HttpWebResponse)requisicao.GetResponse())
                    return Retorno(tipoClient, resposta, tipoClient == TipoClient.IxlaNorWS ? SituacaoRetorno.SUCESSO : SituacaoRetorno.Retorno_do_WebService);
            }
            catch (WebException ex) when (ex.Response is HttpWebResponse resposta)
            {
                using (resposta)
                    return Retorno(tipoClient, resposta, tipoClient == TipoClient.IxlaNorWS ? SituacaoRetorno.ERRO : SituacaoRetorno.Retorno_do_WebService);
            }
            catch (WebException ex)
            {
                return new RestRetorno { situacao = SituacaoRetorno.ERRO, descricaoRetorno = ex.Message };
            }
        }

        private static RestRetorno Retorno(TipoClient tipoClient, HttpWebResponse resposta, SituacaoRetorno situacao)
        {
            using (var leitor = new StreamReader(resposta.GetResponseStream(), Encoding.UTF8))
                return new RestRetorno { situacao = situacao, descricaoRetorno = (int)resposta.StatusCode + " " + resposta.StatusDescription, responseValue = leitor.ReadToEnd() };
        }
    }
}
