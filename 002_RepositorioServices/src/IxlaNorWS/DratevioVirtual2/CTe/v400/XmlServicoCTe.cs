/*
 * Builds the XML bodies of the CT-e 4.00 web services. The abstract base turns a service name and
 * a method name into the SOAP 1.2 content type and an envelope template. It also offers the
 * element helper E and the conversion to XmlDocument that every subclass ends with. The query and
 * status classes build their bodies straight from their arguments. The cancellation and batch
 * event classes both go through GerarEvento, which reads the document's conhecimento from the
 * caller's Transacao context. The returned documents are bare bodies; EnvelopeSoapWS is a separate
 * template with a {0} slot for the message.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.Services.IxlaNorWS.DratevioVirtual2.CTe.v400
{
    /// <summary>
    /// What the CT-e 4.00 messages share: the SOAP 1.2 envelope of the service (cteDadosMsg, see the
    /// MOC CT-e 4.00), its content type and the documents with the declaration CTe.cs removes.
    /// </summary>
    public abstract class XmlServicoCTe
    {
        /// <summary>
        /// Every element created through E is in this namespace.
        /// </summary>
        public static readonly XNamespace NamespaceCTe = "http://www.portalfiscal.inf.br/cte";
        /// <summary>
        /// XmlEnvio and GerarEvento write this version. The query and status classes instead write
        /// the version passed to them.
        /// </summary>
        public const string VersaoLayout = "4.00";

        public string UF { get; }
        public string ContentType { get; }
        /// <summary>string.Format template; {0} is the message.</summary>
        public string EnvelopeSoapWS { get; }

        protected XmlServicoCTe(string uf, string servico, string metodo)
        {
            UF = uf;
            string wsdl = "http://www.portalfiscal.inf.br/cte/wsdl/" + servico;
            // The action is the service's wsdl namespace, a slash and the method name, e.g. ending
            // in "/cteConsultaCT" for the query class.
            ContentType = "application/soap+xml; charset=utf-8; action=\"" + wsdl + "/" + metodo + "\"";
            // The only placeholder is {0}. The message sits inside cteDadosMsg, whose default
            // namespace is the same wsdl namespace as the action.
            EnvelopeSoapWS = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap12:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns:soap12=\"http://www.w3.org/2003/05/soap-envelope\"><soap12:Body><cteDadosMsg xmlns=\"" + wsdl + "\">{0}</cteDadosMsg></soap12:Body></soap12:Envelope>";
        }

        /// <summary>The element as a document that starts with exactly the declaration CTe.cs removes.</summary>
        protected static XmlDocument Documento(XElement raiz)
        {
            var documento = new XmlDocument();
            // XElement.ToString writes no XML declaration, so the declaration is prepended as
            // text. DisableFormatting keeps the markup on one line with no added whitespace.
            documento.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + raiz.ToString(SaveOptions.DisableFormatting));
            return documento;
        }

        /// <summary>
        /// All elements share NamespaceCTe, so child elements inherit the default namespace without
        /// repeating xmlns. Contents may be text, numbers, attributes or further elements.
        /// </summary>
        protected static XElement E(string nome, params object[] conteudo) => new XElement(NamespaceCTe + nome, conteudo);

        /// <summary>
        /// eventoCTe of a registered event, from the stored row and its CT-e. Only the cancellation
        /// (110111, evCancCTe with the authorization protocol) can be built.
        /// </summary>
        protected static XmlDocument GerarEvento(Transacao pTransacao, documentoeletronicoeventoregistrado pEvento, int pAmbiente)
        {
            conhecimento con;
            // The repository wraps the caller's context and is disposed after this one read. The
            // conhecimento is matched on the event's seven document key fields.
            using (var repConhecimento = new conhecimentoRepositorio(pTransacao.getContext()))
                con = repConhecimento.Get(x => x.grupo == pEvento.grupodocumento && x.empresa == pEvento.empresadocumento && x.filial == pEvento.filialdocumento && x.unidade == pEvento.unidadedocumento
                    && x.diferenciadornumero == pEvento.diferenciadornumerodocumento && x.serie == pEvento.seriedocumento && x.numero == pEvento.numerosequenciadocumento).FirstOrDefault();
            // This check comes before the event-type check, so a missing document or key is
            // reported even for an unsupported event.
            if (con == null || string.IsNullOrEmpty(con.chaveacessocte))
                throw new Exception("Documento do evento não encontrado ou sem chave de acesso.");
            // Only event type 110111 is built; any other type stops here with an exception.
            if (pEvento.documentoeletronicoevento != 110111)
                throw new Exception(string.Format("Evento {0} não suportado no envio.", pEvento.documentoeletronicoevento));

            string chave = con.chaveacessocte;
            string tpEvento = pEvento.documentoeletronicoevento.ToString();
            // The Id is "ID", the event type, the key and the sequence padded to three digits;
            // e.g. type 110111 with sequence 1 gives "ID110111" + key + "001". cOrgao is key
            // characters 0-1 and CNPJ is characters 6-19. dhEvento is the machine's current local
            // time with its offset, not a stored time.
            return Documento(E("eventoCTe", new XAttribute("versao", VersaoLayout),
                E("infEvento", new XAttribute("Id", "ID" + tpEvento + chave + pEvento.sequenciaevento.ToString("000")),
                    E("cOrgao", chave.Substring(0, 2)),
                    E("tpAmb", pAmbiente),
                    E("CNPJ", chave.Substring(6, 14)),
                    E("chCTe", chave),
                    E("dhEvento", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz")),
                    E("tpEvento", tpEvento),
                    E("nSeqEvento", pEvento.sequenciaevento),
                    E("detEvento", new XAttribute("versaoEvento", VersaoLayout),
                        E("evCancCTe", E("descEvento", "Cancelamento"), E("nProt", con.numeroprotocolo), E("xJust", pEvento.justificativa))))));
        }
    }

    /// <summary>Query of a CT-e by access key (consSitCTe, CTeConsultaV4).</summary>
    public class XmlConsultarDocumentoEletronico : XmlServicoCTe
    {
        public XmlConsultarDocumentoEletronico(string uf) : base(uf, "CTeConsultaV4", "cteConsultaCT") { }

        public XmlDocument GerarConsultaDocumentoEletronico(int ambiente, string chaveAcesso, string versaoLayout)
        {
            // The key and the version are written exactly as given, without the 44-digit check
            // that XmlEnvio applies.
            return Documento(E("consSitCTe", new XAttribute("versao", versaoLayout), E("tpAmb", ambiente), E("xServ", "CONSULTAR"), E("chCTe", chaveAcesso)));
        }
    }

    /// <summary>Status of the service (consStatServCTe, CTeStatusServicoV4).</summary>
    public class XmlConsultarStatusServico : XmlServicoCTe
    {
        public XmlConsultarStatusServico(string uf) : base(uf, "CTeStatusServicoV4", "cteStatusServicoCT") { }

        public XmlDocument GerarConsultaStatusServico(int ambiente, string uf, int? codigoIbgeUf, string versaoLayout)
        {
            // uf only names the state in the error; the message itself carries the numeric code,
            // and a null code throws before anything is built.
            if (!codigoIbgeUf.HasValue)
                throw new Exception(string.Format("Código IBGE da UF {0} não definido.", uf));
            return Documento(E("consStatServCTe", new XAttribute("versao", versaoLayout), E("tpAmb", ambiente), E("cUF", codigoIbgeUf.Value), E("xServ", "STATUS")));
        }
    }

    /// <summary>Cancellation (event 110111) of a CT-e, built from the stored event (CTeRecepcaoEventoV4).</summary>
    public class XmlCancelamentoDocumentoEletronico : XmlServicoCTe
    {
        public XmlCancelamentoDocumentoEletronico(string uf) : base(uf, "CTeRecepcaoEventoV4", "cteRecepcaoEvento") { }

        public XmlDocument GerarCancelamentoDocumentoEletronico(Transacao pTransacao, Maintenance.LogIncluir plog, int pGrupo, int pEmpresa, int pFilial, int pUnidade, int pCodigoUsuario, long pSequenciaEvento)
        {
            documentoeletronicoeventoregistrado evento;
            using (var repEvento = new documentoeletronicoeventoregistradoRepositorio(pTransacao.getContext()))
                evento = repEvento.Get(x => x.sequencia == pSequenciaEvento && x.grupodocumento == pGrupo && x.empresadocumento == pEmpresa && x.filialdocumento == pFilial && x.unidadedocumento == pUnidade).FirstOrDefault();
            // Without ambiente the tpAmb of the event would be unknown, so the row is rejected
            // here. Both failures throw the same exception with the sequence in it.
            if (evento == null || !evento.ambiente.HasValue)
                throw new Exception(string.Format("Evento {0} não encontrado ou sem ambiente.", pSequenciaEvento));
            return GerarEvento(pTransacao, evento, evento.ambiente.Value);
        }
    }

    /// <summary>A batch's registered event (CTeRecepcaoEventoV4).</summary>
    public class XmlEnviarLoteEvento : XmlServicoCTe
    {
        public XmlEnviarLoteEvento(string uf) : base(uf, "CTeRecepcaoEventoV4", "cteRecepcaoEvento") { }

        public XmlDocument GerarEnviarLoteEvento(Transacao pTransacao, Maintenance.LogIncluir plog, Entidades.Funcoes.fnc_documentoeletronicoversaolayout_retornar pVersaoLayout, documentoeletronicoeventoregistrado pEvento)
        {
            // The event's own ambiente wins. The layout's ambienteemissao is used only when the
            // event has none, and reading .Value throws when both are null.
            return GerarEvento(pTransacao, pEvento, pEvento.ambiente ?? pVersaoLayout.ambienteemissao.Value);
        }
    }
}
