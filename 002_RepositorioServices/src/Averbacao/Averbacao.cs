/*
 * Sends one document's access key, group, company and sequence, plus the two settings given at
 * construction, as a form POST to the endorsement web service. It turns the reply, or a web
 * failure, into a RetornoAverbacao whose tipolog is Info or Warning.
 */
using Repositorio.Services.Maintenance.Enums;
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Xml.Linq;

namespace Repositorio.Services.Averbacao
{
    /// <summary>
    /// Asks the company web service (Averbacao.asmx, HTTP POST) to endorse the insurance of one
    /// document; the reply or the failure comes back as a result to be logged.
    /// </summary>
    public class Averbacao
    {
        /// <summary>
        /// This is the base address. The service path is appended to it directly, so it must end
        /// with a slash.
        /// </summary>
        private readonly string UrlWebService;
        private readonly int MinutosInclusao;
        private readonly int DiaAnteriorProcessarDocumento;

        public Averbacao(string pUrlWebService, int pMinutosInclusao, int pDiaAnteriorProcessarDocumento)
        {
            UrlWebService = pUrlWebService;
            MinutosInclusao = pMinutosInclusao;
            DiaAnteriorProcessarDocumento = pDiaAnteriorProcessarDocumento;
        }

        public RetornoAverbacao AverbarDocumento(string pChaveAcesso, int pGrupo, int pEmpresa, long pSequencia)
        {
            // ToString gives the full type name, so rotina reads
            // Repositorio.Services.Averbacao.Averbacao.AverbarDocumento. gravarlog is true on
            // every path.
            var ret = new RetornoAverbacao { gravarlog = true, rotina = ToString() + ".AverbarDocumento" };
            var parametros = new NameValueCollection
            {
                { "chaveAcesso", pChaveAcesso }, { "grupo", pGrupo.ToString() }, { "empresa", pEmpresa.ToString() },
                { "sequencia", pSequencia.ToString() }, { "minutosInclusao", MinutosInclusao.ToString() },
                { "diaAnteriorProcessarDocumento", DiaAnteriorProcessarDocumento.ToString() }
            };
            try
            {
                using (var cliente = new WebClient())
                {
                    // UploadValues posts the collection form-encoded and returns the raw body,
                    // which is decoded here as UTF-8.
                    var resposta = Encoding.UTF8.GetString(cliente.UploadValues(UrlWebService + "DrateVio/EDIWS/Averbacao.asmx/AverbarDocumento", parametros));
                    ret.tipolog = enuTipoLog.Info;
                    // XElement.Value joins all the text inside the root element. A body that is
                    // not XML raises an XmlException, which the WebException handler does not
                    // catch.
                    ret.mensagem = XElement.Parse(resposta).Value;
                }
            }
            catch (WebException ex)
            {
                ret.tipolog = enuTipoLog.Warning;
                ret.mensagem = ex.Message;
                // Response is null when no HTTP reply arrived, for example on a timeout. Otherwise
                // the reply body is appended on a new line.
                if (ex.Response != null)
                    using (var leitor = new StreamReader(ex.Response.GetResponseStream()))
                        ret.mensagem += Environment.NewLine + leitor.ReadToEnd();
            }
            return ret;
        }
    }

    /// <summary>Outcome of one endorsement request.</summary>
    public class RetornoAverbacao
    {
        public bool gravarlog { get; set; }
        public enuTipoLog tipolog { get; set; }
        public string rotina { get; set; }
        public string mensagem { get; set; }
    }
}
