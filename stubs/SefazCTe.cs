// Stand-in for the tax authority's CT-e 4.00 web services (a host that these machines lack):
// CTeRecepcaoSincV4, CTeRecepcaoEventoV4, CTeConsultaV4 and CTeStatusServicoV4 as SOAP 1.2 on
// 127.0.0.1, any path. It checks the XML signature of what it receives, authorizes a CT-e under its
// access key, cancels (event 110111) only a CT-e it authorized, answers the query with the protocol
// and events of a key it authorized ("não consta" otherwise) and the status with 107.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography.Xml;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;

namespace Stubs
{
    /// <summary>
    /// Authorizations and events are kept only in memory and are lost when the process ends. The
    /// stub listens on plain HTTP with no client certificate, unlike the tax authority's services,
    /// which keep their records and require HTTPS with a client certificate.
    /// </summary>
    public class SefazCTe : IDisposable
    {
        private const string NS = "http://www.portalfiscal.inf.br/cte";
        private readonly HttpListener listener = new HttpListener();
        private long ultimoProtocolo = 143000000000000;

        private class Autorizado
        {
            public string ProtCTe;
            public string NProt;
            public bool Cancelado;
            public List<string> Eventos = new List<string>();
        }

        /// <summary>CT-e authorized, by access key.</summary>
        private readonly ConcurrentDictionary<string, Autorizado> autorizados = new ConcurrentDictionary<string, Autorizado>();

        public SefazCTe(int porta)
        {
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", porta));
            listener.Start();
            Task.Run(() => Atender());
        }

        public static IDisposable Iniciar(int porta) => new SefazCTe(porta);

        private void Atender()
        {
            while (listener.IsListening)
            {
                HttpListenerContext contexto;
                try { contexto = listener.GetContext(); }
                catch (Exception) { return; }
                string resposta;
                int status = 200;
                try
                {
                    string corpo = new StreamReader(contexto.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    resposta = Responder(corpo);
                }
                catch (Exception ex)
                {
                    status = 500;
                    resposta = "<soap:Fault><soap:Code><soap:Value>soap:Receiver</soap:Value></soap:Code><soap:Reason><soap:Text xml:lang=\"pt\">" + SecurityElement(ex.Message) + "</soap:Text></soap:Reason></soap:Fault>";
                }
                byte[] bytes = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"><soap:Body>" + resposta + "</soap:Body></soap:Envelope>");
                contexto.Response.StatusCode = status;
                contexto.Response.ContentType = "application/soap+xml; charset=utf-8";
                contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
                contexto.Response.Close();
            }
        }

        private static string SecurityElement(string texto) => System.Security.SecurityElement.Escape(texto);

        private static string Agora() => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");

        private static string Campo(XmlNode no, string nome) => no.SelectSingleNode(".//*[local-name()='" + nome + "']")?.InnerText;

        private string Responder(string corpo)
        {
            var envelope = new XmlDocument();
            // Any message that parses is accepted here, with no schema validation, where the tax
            // authority rejects a message that fails its schema.
            envelope.LoadXml(corpo);
            var dados = (XmlElement)envelope.SelectSingleNode("//*[local-name()='cteDadosMsg']") ?? throw new Exception("cteDadosMsg ausente.");
            var mensagem = dados.ChildNodes.OfType<XmlElement>().FirstOrDefault();
            var documento = new XmlDocument { PreserveWhitespace = true };
            if (mensagem == null)
            {
                using (var gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(dados.InnerText.Trim())), CompressionMode.Decompress))
                    documento.LoadXml(new StreamReader(gzip, Encoding.UTF8).ReadToEnd());
            }
            else
                documento.LoadXml(mensagem.OuterXml);

            switch (documento.DocumentElement.LocalName)
            {
                case "CTe": return Resultado("CTeRecepcaoSincV4", "cteRecepcaoResult", Autorizar(documento));
                case "eventoCTe": return Resultado("CTeRecepcaoEventoV4", "cteRecepcaoEventoResult", Evento(documento));
                case "consSitCTe": return Resultado("CTeConsultaV4", "cteConsultaCTResult", Consultar(Campo(documento, "chCTe"), Campo(documento, "tpAmb")));
                case "consStatServCTe":
                    return Resultado("CTeStatusServicoV4", "cteStatusServicoCTResult", "<retConsStatServCTe xmlns=\"" + NS + "\" versao=\"4.00\"><tpAmb>" + Campo(documento, "tpAmb")
                        + "</tpAmb><verAplic>SefazCTe</verAplic><cStat>107</cStat><xMotivo>Servico em Operacao</xMotivo><cUF>" + Campo(documento, "cUF") + "</cUF><dhRecbto>" + Agora() + "</dhRecbto><tMed>1</tMed></retConsStatServCTe>");
                default: throw new Exception("Mensagem desconhecida: " + documento.DocumentElement.LocalName);
            }
        }

        private static string Resultado(string servico, string elemento, string conteudo) =>
            "<" + elemento + " xmlns=\"http://www.portalfiscal.inf.br/cte/wsdl/" + servico + "\">" + conteudo + "</" + elemento + ">";

        /// <summary>The signature is valid for its certificate and covers the element with the Id.</summary>
        private static bool AssinaturaValida(XmlDocument documento, XmlElement assinado)
        {
            var assinatura = documento.GetElementsByTagName("Signature", SignedXml.XmlDsigNamespaceUrl).OfType<XmlElement>().FirstOrDefault();
            if (assinatura == null)
                return false;
            var verificador = new SignedXml(documento);
            verificador.LoadXml(assinatura);
            // This checks only that the signature matches the key carried in the document. The
            // certificate's chain and validity are not checked, though the tax authority checks
            // them.
            return verificador.SignedInfo.References.OfType<Reference>().Any(r => r.Uri == "#" + assinado.GetAttribute("Id")) && verificador.CheckSignature();
        }

        private string Autorizar(XmlDocument cte)
        {
            var infCte = (XmlElement)cte.SelectSingleNode("//*[local-name()='infCte']");
            string chave = infCte.GetAttribute("Id").Replace("CTe", "");
            string tpAmb = Campo(infCte, "tpAmb"), cUF = Campo(infCte, "cUF");
            string cabecalho = "<retCTe xmlns=\"" + NS + "\" versao=\"4.00\"><tpAmb>" + tpAmb + "</tpAmb><cUF>" + cUF + "</cUF><verAplic>SefazCTe</verAplic>";
            if (!AssinaturaValida(cte, infCte))
                return cabecalho + "<cStat>297</cStat><xMotivo>Rejeicao: Assinatura difere do calculado</xMotivo></retCTe>";
            string digVal = Campo(cte, "DigestValue");
            // A CT-e sent again under an authorized key gets its first protocol back as a fresh
            // authorization, where the tax authority rejects the duplicate.
            var autorizado = autorizados.GetOrAdd(chave, c =>
            {
                string nProt = Interlocked.Increment(ref ultimoProtocolo).ToString();
                return new Autorizado
                {
                    NProt = nProt,
                    ProtCTe = "<protCTe versao=\"4.00\"><infProt Id=\"CTe" + nProt + "\"><tpAmb>" + tpAmb + "</tpAmb><verAplic>SefazCTe</verAplic><chCTe>" + chave + "</chCTe><dhRecbto>" + Agora()
                        + "</dhRecbto><nProt>" + nProt + "</nProt><digVal>" + digVal + "</digVal><cStat>100</cStat><xMotivo>Autorizado o uso do CT-e</xMotivo></infProt></protCTe>"
                };
            });
            return cabecalho + "<cStat>100</cStat><xMotivo>Autorizado o uso do CT-e</xMotivo>" + autorizado.ProtCTe + "</retCTe>";
        }

        private string Evento(XmlDocument evento)
        {
            var infEvento = (XmlElement)evento.SelectSingleNode("//*[local-name()='infEvento']");
            string chave = Campo(infEvento, "chCTe"), tpEvento = Campo(infEvento, "tpEvento");
            string cStat, xMotivo, nProt = null;
            autorizados.TryGetValue(chave, out Autorizado autorizado);
            if (!AssinaturaValida(evento, infEvento)) { cStat = "297"; xMotivo = "Rejeicao: Assinatura difere do calculado"; }
            else if (autorizado == null) { cStat = "217"; xMotivo = "Rejeicao: CT-e nao consta na base de dados da SEFAZ"; }
            else if (tpEvento == "110111" && autorizado.Cancelado) { cStat = "218"; xMotivo = "Rejeicao: CT-e ja esta cancelado na base de dados da SEFAZ"; }
            else if (tpEvento == "110111" && Campo(infEvento, "nProt") != autorizado.NProt) { cStat = "222"; xMotivo = "Rejeicao: Protocolo de Autorizacao de Uso difere do cadastrado"; }
            else { cStat = "135"; xMotivo = "Evento registrado e vinculado a CT-e"; nProt = Interlocked.Increment(ref ultimoProtocolo).ToString(); }

            string retorno = "<retEventoCTe xmlns=\"" + NS + "\" versao=\"4.00\"><infEvento Id=\"ID" + (nProt ?? "000000000000000") + "\"><tpAmb>" + Campo(infEvento, "tpAmb") + "</tpAmb><verAplic>SefazCTe</verAplic><cOrgao>"
                + Campo(infEvento, "cOrgao") + "</cOrgao><cStat>" + cStat + "</cStat><xMotivo>" + xMotivo + "</xMotivo><chCTe>" + chave + "</chCTe><tpEvento>" + tpEvento
                + "</tpEvento><xEvento>" + (tpEvento == "110111" ? "Cancelamento" : "Evento") + "</xEvento><nSeqEvento>" + Campo(infEvento, "nSeqEvento") + "</nSeqEvento><dhRegEvento>" + Agora()
                + "</dhRegEvento>" + (nProt == null ? "" : "<nProt>" + nProt + "</nProt>") + "</infEvento></retEventoCTe>";
            if (nProt != null)
            {
                autorizado.Cancelado |= tpEvento == "110111";
                autorizado.Eventos.Add("<procEventoCTe versao=\"4.00\">" + evento.DocumentElement.OuterXml + retorno + "</procEventoCTe>");
            }
            return retorno;
        }

        private string Consultar(string chave, string tpAmb)
        {
            string cabecalho = "<retConsSitCTe xmlns=\"" + NS + "\" versao=\"4.00\"><tpAmb>" + tpAmb + "</tpAmb><verAplic>SefazCTe</verAplic>";
            if (chave == null || !autorizados.TryGetValue(chave, out Autorizado autorizado))
                return cabecalho + "<cStat>217</cStat><xMotivo>Rejeicao: CT-e nao consta na base de dados da SEFAZ</xMotivo><cUF>" + (chave ?? "00").Substring(0, 2) + "</cUF></retConsSitCTe>";
            return cabecalho + (autorizado.Cancelado ? "<cStat>101</cStat><xMotivo>Cancelamento de CT-e homologado</xMotivo>" : "<cStat>100</cStat><xMotivo>Autorizado o uso do CT-e</xMotivo>")
                + "<cUF>" + chave.Substring(0, 2) + "</cUF>" + autorizado.ProtCTe + string.Concat(autorizado.Eventos) + "</retConsSitCTe>";
        }

        public void Dispose() => listener.Close();
    }
}
