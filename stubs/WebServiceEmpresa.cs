// Stand-in for the company web service (a host that these machines lack): DrateVioVirtual2.asmx
// (SOAP 1.1), EDIWS.svc (REST) and Averbacao.asmx (HTTP POST) on 127.0.0.1. A CT-e 4.00 batch goes
// to the project's own CTe.EnviarLoteDocumentoEletronicoLote and a CT-e event batch to
// CTe.EnviarLoteEvento (and so to the tax authority's stand-in); the batch return is read from
// the database; what the project does not implement (an NFS-e batch, the endorsement) is recorded
// in Recebidos and answered from what was received; other batch types are refused in the answer.
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios;
using Repositorio.Services.IxlaNorWS.DratevioVirtual2.CTe.v400;
using Repositorio.Services.Maintenance;
using Repositorio.Services.Maintenance.Enums;
using Repositorio.Services.WS.Drateviovirtual2;
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace Stubs
{
    public class WebServiceEmpresa : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>Each NFS-e batch path and endorsement form received, in order.</summary>
        public readonly ConcurrentQueue<string> Recebidos = new ConcurrentQueue<string>();

        public WebServiceEmpresa(int porta)
        {
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", porta));
            listener.Start();
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext contexto;
                    try { contexto = listener.GetContext(); }
                    catch (Exception) { return; }
                    Task.Run(() => Responder(contexto));
                }
            });
        }

        private void Responder(HttpListenerContext contexto)
        {
            string corpo, resposta, caminho = contexto.Request.Url.AbsolutePath, tipo = "text/xml; charset=utf-8";
            int status = 200;
            using (var leitor = new StreamReader(contexto.Request.InputStream, Encoding.UTF8))
                corpo = leitor.ReadToEnd();
            try
            {
                if (caminho.Contains("/EDIWS.svc/EnviarLoteDocumentoEletronicoLote/"))
                {
                    // key/grupo/empresa/uf/tipo/lote: NFS-e is not implemented by the project
                    Recebidos.Enqueue(caminho.Substring(caminho.IndexOf("EDIWS.svc/")));
                    // the return object as the service writes it: its backing fields, enum member names
                    resposta = new XElement("RetornoDrateVioVirtual2", new XElement("situacaoProcessamentoField", nameof(SituacaoProcessamento.Item1)),
                        new XElement("mensagemField", $"Lote {caminho.Split('/').Last()} recebido.")).ToString();
                }
                else if (caminho.EndsWith("/Averbacao.asmx/AverbarDocumento"))
                {
                    Recebidos.Enqueue("AverbarDocumento?" + corpo);
                    var form = HttpUtility.ParseQueryString(corpo);
                    resposta = new XElement(XName.Get("string", DrateVioVirtual2.Namespace), $"Documento averbado: sequência {form["sequencia"]}.").ToString();
                }
                else if (caminho.EndsWith("/DrateVioVirtual2.asmx"))
                    resposta = Soap(corpo);
                else
                {
                    status = 404;
                    resposta = "Recurso não encontrado.";
                }
            }
            catch (Exception ex)
            {
                // a SOAP fault, which the client raises as a SoapException with this text
                status = 500;
                XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
                resposta = new XElement(soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", soap), new XElement(soap + "Body", new XElement(soap + "Fault",
                    new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.ToString())))).ToString();
            }
            var bytes = Encoding.UTF8.GetBytes(resposta);
            contexto.Response.StatusCode = status;
            contexto.Response.ContentType = tipo;
            contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
            contexto.Response.Close();
        }

        private static string Soap(string corpo)
        {
            var metodo = XDocument.Parse(corpo).Descendants().First(e => e.Parent?.Name.LocalName == "Body");
            Func<string, string> v = nome => metodo.Elements().First(e => e.Name.LocalName == nome).Value;
            int grupo = int.Parse(v("grupo")), empresa = int.Parse(v("empresa")), tipoDocumento = int.Parse(v("tipoDocumento"));
            var retorno = new RetornoDrateVioVirtual2 { TipoDocumento = (TipoDocumento)tipoDocumento, Grupo = grupo, Empresa = empresa, SituacaoProcessamento = SituacaoProcessamento.Item2 };
            if (metodo.Name.LocalName == "EnviarLoteDocumentoEletronicoLote")
            {
                string uf = v("uf");
                long numeroLote = long.Parse(v("numeroLote"));
                using (var transacao = new Transacao())
                {
                    var lote = new documentoeletronicoloteRepositorio(transacao.getContext()).Get(x => x.grupo == grupo && x.empresa == empresa && x.uf == uf && x.tipodocumento == tipoDocumento && x.numerolote == numeroLote).FirstOrDefault();
                    if (lote == null)
                        retorno.Mensagem = "Lote não localizado.";
                    else if ((lote.tipodocumento != 6 && lote.tipodocumento != (int)TipoDocumentoFiscal.EVENTO) || lote.versaolayout != "4.00")
                        retorno.Mensagem = "Tipo de documento não atendido por este serviço.";
                    else
                    {
                        var plog = new LogIncluir(enuCodigoServico.IxlaNorWS, "Application", "WebServiceEmpresa", null, true, true, true, true, false);
                        var cte = new CTe(null, "Application", "WebServiceEmpresa");
                        if (lote.tipodocumento == 6)
                            retorno = cte.EnviarLoteDocumentoEletronicoLote(transacao, plog, v("chaveAcesso"), grupo, empresa, uf, tipoDocumento, numeroLote, lote);
                        else
                        {
                            // an event batch: the CT-e event registered in it
                            var evento = new documentoeletronicoeventoregistradoRepositorio(transacao.getContext())
                                .Get(x => x.grupodocumento == grupo && x.empresadocumento == empresa && x.numerolote == numeroLote && x.tipodocumento == 6).FirstOrDefault();
                            if (evento == null)
                                retorno.Mensagem = "Evento de CT-e do lote não localizado.";
                            else
                                retorno = cte.EnviarLoteEvento(transacao, plog, v("chaveAcesso"), grupo, empresa, uf, tipoDocumento, numeroLote, lote, evento);
                        }
                    }
                    transacao.Commit();
                }
            }
            else
            {
                // RetornoRecepcaoDocumentoEletronicoLote: the batch with that receipt, as stored
                long recibo = long.Parse(v("numeroRecibo"));
                using (var repositorio = new documentoeletronicoloteRepositorio(s => { }))
                {
                    var lote = repositorio.Get(x => x.grupo == grupo && x.empresa == empresa && x.tipodocumento == tipoDocumento && x.numeroreciboentrega == recibo).FirstOrDefault();
                    retorno.SituacaoProcessamento = lote == null ? SituacaoProcessamento.Item2 : SituacaoProcessamento.Item1;
                    retorno.Mensagem = lote == null ? "Lote não localizado." : lote.situacao == (int)enuSituacaoDocumentoEletronico.ProcessadoLote ? "Lote Processado" : "Lote em processamento";
                }
            }
            // the answer's TipoDocumento has members 1 to 6 only: another type (an event batch, 143, whose
            // return from CTe leaves it unset) goes as Item6, the CT-e
            if (!Enum.IsDefined(typeof(TipoDocumento), retorno.TipoDocumento))
                retorno.TipoDocumento = TipoDocumento.Item6;
            var resultado = new XmlSerializer(typeof(RetornoDrateVioVirtual2), new XmlRootAttribute(metodo.Name.LocalName + "Result") { Namespace = DrateVioVirtual2.Namespace });
            var conteudo = new XDocument();
            using (var escritor = conteudo.CreateWriter())
                resultado.Serialize(escritor, retorno);
            XNamespace soap = "http://schemas.xmlsoap.org/soap/envelope/";
            return new XElement(soap + "Envelope", new XElement(soap + "Body",
                new XElement(XName.Get(metodo.Name.LocalName + "Response", DrateVioVirtual2.Namespace), conteudo.Root))).ToString();
        }

        public void Dispose()
        {
            if (!listener.IsListening)
                return;
            listener.Stop();
            listener.Close();
        }
    }
}
