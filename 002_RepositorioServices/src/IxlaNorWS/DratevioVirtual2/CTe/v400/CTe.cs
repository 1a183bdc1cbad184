/*
 * Carries out CT-e 4.00 exchanges with the remote document web services: sending a lot, cancelling
 * a document, looking up a document's protocol, sending an event and checking service status. Each
 * public method runs the same staged path. It loads configuration and the certificate serial from
 * database functions, resolves the endpoint through LocalizarUrlWSSefaz and builds the request
 * with a dedicated Xml* builder, signing it for lots, cancellations and events. It then posts
 * through RestCliente asking for Tls12, stores the exchange with a GravarXML* method and hands the
 * response to a matching ProcessarRetorno* method. Every repository and database function here is
 * built from pTransacao.getContext(). Each processor cuts the expected element out of
 * responseValue with a lazy regex and deserializes only that fragment.
 */
namespace Repositorio.Services.IxlaNorWS.DratevioVirtual2.CTe.v400
{
    using DrateVio.Tools.Helpers;
    using Repositorio.DAL.Contexto;
    using Repositorio.DAL.Funcoes;
    using Repositorio.DAL.Repositorios;
    using Repositorio.Entidades.IxlaNorWS.DratevioVirtual2;
    using Repositorio.Entidades.IxlaNorWS.DratevioVirtual2.CTe.v400;
    using Repositorio.Entidades.IxlaNorWS.DratevioVirtual2.Enums;
    using Repositorio.Entidades.Funcoes;
    using Repositorio.Entidades.Repositorios;
    using Repositorio.Services.Maintenance;
    using Repositorio.Services.Maintenance.Enums;
    using Repositorio.Util;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Text.RegularExpressions;
	using System.Web.Script.Serialization;
    using DrateVioVirtual2 = Repositorio.Services.WS.Drateviovirtual2;

	/// <summary>
	/// Public entry points report failures through their return objects instead of throwing. Each
	/// stage has its own try/catch that logs and returns early, and an outer catch covers the rest.
	/// ConsultarDocumentoEletronico differs: it returns null whenever an exception is caught, so
	/// its callers must test for null as well as for erro.
	/// </summary>
	public class CTe
    {
        /// <summary>
        /// This value and EventoWindowsFonte are passed, unchanged, to each GravarLog call that
        /// carries an exception, in every method of the class.
        /// </summary>
        private string EventoWindowsLog { get; set; }
        private string EventoWindowsFonte { get; set; }
        private IxlaNorWS ParametroSistema { get; set; }

        /// <summary>
        /// When no IxlaNorWS instance is supplied, a default one is built from the Windows event
        /// log name and source, so ParametroSistema is never null after construction.
        /// </summary>
        public CTe(IxlaNorWS pParametroSistema, string pEventoWindowsLog, string pEventoWindowsFonte)
        {
            this.EventoWindowsLog = pEventoWindowsLog;
            this.EventoWindowsFonte = pEventoWindowsFonte;

            if (pParametroSistema == null)
                this.ParametroSistema = new IxlaNorWS(this.EventoWindowsLog, this.EventoWindowsFonte, null, false, null);
            else
                this.ParametroSistema = pParametroSistema;
        }

        /// <summary>
        /// Sends one document lot and returns a RetornoDrateVioVirtual2. Stages run in order:
        /// configuration, XML generation, signing and transmission, storing, then response
        /// processing. Each stage depends on values set by the stage before it. pDocEleLote must
        /// supply uf and versaolayout, because the endpoint and the builder use those rather than
        /// pUF. pChaveAcessoWS is not read in this method.
        /// </summary>
        public DrateVioVirtual2.RetornoDrateVioVirtual2 EnviarLoteDocumentoEletronicoLote(Transacao pTransacao, LogIncluir plog, string pChaveAcessoWS, int pGrupo, int pEmpresa, string pUF, int pTipoDocumento, long pNumeroLote, documentoeletronicolote pDocEleLote)
        {
            // The identifiers are filled in up front so that every early return in the stages
            // below still tells the caller which grupo, empresa, UF and lot it concerns.
            DrateVioVirtual2.RetornoDrateVioVirtual2 retorno = new DrateVioVirtual2.RetornoDrateVioVirtual2() { TipoDocumento = DrateVioVirtual2.TipoDocumento.Item6, Grupo = pGrupo, Empresa = pEmpresa, UF = pUF, NumeroLote = pNumeroLote };

            try
            {
                #region Localizar Configurações

                fnc_documentoeletronicolote_retornar_cte400 fncDocEleLote = null;
                string enderecoWebService = null;

                try
                {
                    using (fnc_documentoeletronicolote_retornar_cte400Funcao fnc = new fnc_documentoeletronicolote_retornar_cte400Funcao(pTransacao.getContext()))
                    {
                        // The function returns a list of rows for the lot key. The two checks
                        // below require exactly one row: an empty list aborts with "could not
                        // obtain the lot data", and two or more rows abort with the message that
                        // CT-e 4.00 does not allow lot transmission.
                        var lstFncDocEleLote = fnc.Executar(pGrupo, pEmpresa, pUF, pTipoDocumento, pNumeroLote, null, false, false);
						
                        if (lstFncDocEleLote.Count() == 0)
                        {
                            retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                            retorno.Mensagem = "Processo Abortado! Não foi possível obter os dados do lote.";
                            return retorno;
						}
							
                        // For example, if Executar yields three rows, the method stops here with
                        // Item2 and nothing is generated or sent. A lot must hold a single row to
                        // continue.
                        if (lstFncDocEleLote.Count() > 1)
						{
							retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
							retorno.Mensagem = "Processo Abortado! CT-e 4.00 não permite transmissão em lote.";
							return retorno;
						}
							
                        // Count() was checked to be exactly 1 above, so FirstOrDefault cannot
                        // return null here. The later uses of fncDocEleLote's fields rely on that.
                        fncDocEleLote = lstFncDocEleLote.FirstOrDefault();

                        // A database-level error reported by the function takes precedence over
                        // the certificate check. Its own mensagem is passed through as the reason.
                        if (fncDocEleLote.erro)
                        {
                            retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                            retorno.Mensagem = fncDocEleLote.mensagem;
                            return retorno;
                        }
                        else if (string.IsNullOrEmpty(fncDocEleLote.numeroserialcertificadodigital))
                        {
                            retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                            retorno.Mensagem = "Processo Abortado! Certificado digital não defino nas configurações da empresa.";
                            return retorno;
                        }
                    }

                    // contingencia.Value and ambienteemissao.Value throw if the function row has
                    // them null, and the surrounding catch turns that into an error return. The
                    // country is fixed to "BRA" and the UF comes from pDocEleLote, not from pUF.
                    // No event record is passed, so the UF is not derived from an access key.
                    var localizarUrlWSSefaz = this.LocalizarUrlWSSefaz(pTransacao, fncDocEleLote.contingencia.Value, fncDocEleLote.modalidadecontingencia, fncDocEleLote.servicovirtualcontingencia, fncDocEleLote.ambienteemissao.Value, pTipoDocumento, pDocEleLote.versaolayout, "BRA", pDocEleLote.uf, ServicoDocumentoEletronico.AutorizacaoCTe, null);

                    if (localizarUrlWSSefaz.erro)
                    {
                        retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                        retorno.Mensagem = localizarUrlWSSefaz.mensagem;
                        return retorno;
                    }

                    // Kept outside the try so the transmission stage can post to it. It is only
                    // reached when LocalizarUrlWSSefaz reported no error, and that method always
                    // rejects an empty URL.
                    enderecoWebService = localizarUrlWSSefaz.urlwebservice;
                }
                catch (Exception ex1)
                {
                    // The log entry records the stage name appended to ToString(), so a failure
                    // can be told apart from the same method's later stages. The literal 158 is
                    // passed in the same argument slot in most log calls in this class.
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".EnviarLoteDocumentoEletronicoLote.CarregarConfigurações", null, null, new int?(158), new int?(pGrupo), new int?(pEmpresa), null, null, null, new int?(pTipoDocumento), new long?(pNumeroLote), pUF, null, null, null, ex1, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                    // ex.Message is guarded against null so that string.Format always receives a
                    // string. The user-facing message carries only the message, not the stack
                    // trace.
                    string retExceptionMessage = ex1.Message == null ? "" : ex1.Message.ToString();

                    retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                    retorno.Mensagem = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
                    return retorno;
                }

                #endregion

                #region Gerar Envio

                // The builder is created with the lot's UF. The same instance later supplies
                // ContentType and EnvelopeSoapWS to the transmission stage, so it must outlive
                // this region.
                XmlEnvio xml = new XmlEnvio(pDocEleLote.uf);
                System.Xml.XmlDocument xmlEnvio = null;

                try
                {
                    // GerarEnvioCTe works from the single function row loaded above. It records
                    // validation problems in xml.Mensagens instead of throwing, so a non-empty
                    // list must be checked before anything is signed or sent.
                    xmlEnvio = xml.GerarEnvioCTe(pTransacao, plog, fncDocEleLote);

                    if (xml.Mensagens.Count() > 0)
                    {
                        retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                        retorno.Mensagem = "Processo Abortado!";
                        // Each collected message is appended on its own line. For messages "A" and
                        // "B" the result is "Processo Abortado!", a newline, "A", a newline, "B".
                        xml.Mensagens.ForEach(x => retorno.Mensagem += Environment.NewLine + x.ToString());
                        return retorno;
                    }
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".EnviarLoteDocumentoEletronicoLote.GerarEnvio", null, null, new int?(158), new int?(pGrupo), new int?(pEmpresa), null, null, null, new int?(pTipoDocumento), new long?(pNumeroLote), pUF, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                    string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                    retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                    retorno.Mensagem = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
                    return retorno;
                }

                #endregion

                #region Transmissão do Envio

                System.Xml.XmlDocument xmlAssinaturaDigital = null;
                RestRetorno restRetorno = null;

                try
                {
                    // The certificate is found by the serial number from the configuration row.
                    // The same object is used both to sign the XML and as the client certificate
                    // of the HTTP request.
                    var certificado = CertificadoDigital.GetCertificado(fncDocEleLote.numeroserialcertificadodigital);

                    using (AssinaturaDigital assinaturaDigital = new AssinaturaDigital())
#pragma warning disable CS0612 // Type or member is obsolete
                        xmlAssinaturaDigital = assinaturaDigital.AssinaDocumento(certificado, "CTe", xmlEnvio, TipoAssinatura.Usar_Documento, true, "Id", TipoAlgoritmoAssinatura.SHA1, false);
#pragma warning restore CS0612 // Type or member is obsolete

                    // Named arguments are used here. The other transmissions call the positional
                    // overload that adds a final false.
                    var restCliente = new RestCliente(apiUrl: enderecoWebService, apiMethod: HttpVerb.POST, contentType: xml.ContentType, certificado: certificado);
                    // The signed XML text is GZip-compressed, then Base64-encoded, then placed
                    // into the builder's envelope at its {0} placeholder. A lot is therefore not
                    // sent as plain XML, unlike cancellations, events, lookups and status checks.
                    restCliente.postDados = string.Format(xml.EnvelopeSoapWS, System.Convert.ToBase64String(Repositorio.Util.ArquivoCompactado.CompressGZip(xmlAssinaturaDigital.OuterXml)));

                    // Transport failures that do not throw come back inside restRetorno.situacao
                    // and descricaoRetorno. The processor handles those, not this catch.
                    restRetorno = restCliente.MakeRequest(TipoClient.HttpClient, true, SecurityProtocolType.Tls12);
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".EnviarLoteDocumentoEletronicoLote.Transmitir", null, null, new int?(158), new int?(pGrupo), new int?(pEmpresa), null, null, null, new int?(pTipoDocumento), new long?(pNumeroLote), pUF, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                    string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                    retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                    retorno.Mensagem = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
                    return retorno;
                }

                #endregion

                #region Gravar Envio e Retorno

                // The exchange is stored before the response is interpreted. That way the signed
                // request and any retCTe fragment are kept even when processing fails later. The
                // saver catches and logs its own exceptions, so a storage failure does not stop
                // processing.
                this.GravarXMLEnviarLote(pTransacao, plog, pGrupo, pEmpresa, pUF, pTipoDocumento, pNumeroLote, xmlAssinaturaDigital.OuterXml, restRetorno);

                #endregion

                #region Processar Retorno

                // The processor builds and returns a fresh result object with the same
                // identifiers. This assignment replaces the one created at the top of the method.
                retorno = this.ProcessarRetornoEnviarLoteDocumentoEletronicoLote(pTransacao, plog, pGrupo, pEmpresa, pUF, pTipoDocumento, pNumeroLote, restRetorno);

                #endregion
            }
            catch (Exception ex)
            {
                // This catches anything not handled by a stage, such as an exception thrown inside
                // GravarXMLEnviarLote's argument evaluation or a processor failure outside its own
                // catch.
                plog.GravarLog(enuTipoLog.Error, this.ToString() + ".EnviarLoteDocumentoEletronicoLote",
                    null, null, new int?(158), new int?(pGrupo), new int?(pEmpresa), null, null, null, new int?(pTipoDocumento), new long?(pNumeroLote), pUF,
                    null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                string message = ex.Message == null ? "" : ex.Message.ToString();
                string innerException = ex.InnerException == null ? "" : ex.InnerException.ToString();
                string stackTrace = ex.StackTrace == null ? "" : ex.StackTrace.ToString();

                retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                // Unlike the stage catches, this message also includes the inner exception and the
                // stack trace. It uses \r\n separators.
                retorno.Mensagem = string.Format("Erro IxlaNorWS, Message: {0};\r\n InnerException: {1};\r\n StackTrace: {2}", message, innerException, stackTrace);
            }

            return retorno;
        }

        /// <summary>
        /// Inserts or updates the xmldocumentoeletronicolote row keyed by grupo, empresa, uf,
        /// tipodocumento and numerolote. It is called after a real transmission with the signed
        /// XML, and from the protocol lookup with a null pEnvio and a synthetic response.
        /// Exceptions are logged and swallowed.
        /// </summary>
        private void GravarXMLEnviarLote(Transacao pTransacao, LogIncluir plog, int pGrupo, int pEmpresa, string pUF, int pTipoDocumento, long pNumeroLote, string pEnvio, RestRetorno pRetornoWS)
        {
            try
            {
                // Only a response that actually came from the web service is stored. For any other
                // situacao nothing is written, and no new row is created.
                if (pRetornoWS.situacao == SituacaoRetorno.Retorno_do_WebService)
                {
                    using (xmldocumentoeletronicoloteRepositorio repXmlDocEleLote = new xmldocumentoeletronicoloteRepositorio(pTransacao.getContext()))
                    {
                        // FirstOrDefault takes the first matching row. If more than one row shared
                        // this key, only that one would be updated.
                        var xmlDocumentoEletronicoLote = repXmlDocEleLote.Get(x => x.grupo == pGrupo && x.empresa == pEmpresa && x.uf == pUF && x.tipodocumento == pTipoDocumento && x.numerolote == pNumeroLote).FirstOrDefault();

                        bool inserir = false;

                        if (xmlDocumentoEletronicoLote == null)
                        {
                            inserir = true;

                            xmlDocumentoEletronicoLote = new xmldocumentoeletronicolote();
                            xmlDocumentoEletronicoLote.grupo = pGrupo;
                            xmlDocumentoEletronicoLote.empresa = pEmpresa;
                            xmlDocumentoEletronicoLote.uf = pUF;
                            xmlDocumentoEletronicoLote.tipodocumento = pTipoDocumento;
                            xmlDocumentoEletronicoLote.numerolote = pNumeroLote;
                            // dtinc is set only on insert. dtalt is set only in the update branch,
                            // so a new row carries no dtalt.
                            xmlDocumentoEletronicoLote.dtinc = System.DateTime.Now;
                        }

                        // A null or empty pEnvio leaves xmlenvio as it was. The protocol lookup
                        // relies on this when it passes null: the stored request is not wiped, and
                        // an update still writes the unchanged value back.
                        if (!string.IsNullOrEmpty(pEnvio))
                            xmlDocumentoEletronicoLote.xmlenvio = pEnvio;

                        // The pattern is lazy and runs without Singleline, so '.' stops at line
                        // breaks. A retCTe element matches only if it sits on one line, and only
                        // the first such element in the response is taken.
                        Regex reg = new Regex(@"<retCTe.*?</retCTe>", RegexOptions.IgnoreCase);
                        Match match = reg.Match(pRetornoWS.responseValue);

                        // When no retCTe is found the previous xmlretornoprocessamento is kept.
                        // This means a later failed response never erases an earlier stored
                        // return.
                        if (match.Success)
                            xmlDocumentoEletronicoLote.xmlretornoprocessamento = match.Value;

                        if (inserir)
                        {
                            repXmlDocEleLote.Adicionar(xmlDocumentoEletronicoLote);
                        }
                        else
                        {
                            xmlDocumentoEletronicoLote.dtalt = System.DateTime.Now;
                            // Only the three named columns are written on update. Key fields and
                            // dtinc of the existing row are left untouched.
                            repXmlDocEleLote.Atualizar(xmlDocumentoEletronicoLote, "xmlenvio", "xmlretornoprocessamento", "dtalt");
                        }

                        // Nothing is persisted until SaveAll runs. An exception before it leaves
                        // the row unsaved and is only logged.
                        repXmlDocEleLote.SaveAll();
                    }
                }
            }
            catch (Exception ex)
            { plog.GravarLog(enuTipoLog.Error, this.ToString() + ".GravarXMLEnviarLote", null, null, new int?(158), new int?(pGrupo), new int?(pEmpresa), null, null, null, new int?(pTipoDocumento), new long?(pNumeroLote), pUF, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null); }
        }

        /// <summary>
        /// Per-document counterpart of GravarXMLEnviarLote. It is keyed additionally by sequencia
        /// and stores the first retCTe fragment in xmldocumento. It is called from the protocol
        /// lookup with a synthetic response built from the consultation, and only when the stored
        /// lot return does not already carry cStat "1200".
        /// </summary>
        private void GravarXMLEnviarLoteDocumento(Transacao pTransacao, LogIncluir plog, documentoeletronicolote_documento pDocEleLoteDoc, RestRetorno pRetornoWS)
        {
            try
            {
                if (pRetornoWS.situacao == SituacaoRetorno.Retorno_do_WebService)
                {
                    using (xmldocumentoeletronicolote_documentoRepositorio repXmlDocEleLoteDoc = new xmldocumentoeletronicolote_documentoRepositorio(pTransacao.getContext()))
                    {
                        // All six key values come from the documentoeletronicolote_documento row
                        // passed in. The caller must therefore load that row first, which the
                        // protocol lookup does by access key.
                        var xmlDocumentoEletronicoLoteDoc = repXmlDocEleLoteDoc.Get(x => x.grupo == pDocEleLoteDoc.grupo && x.empresa == pDocEleLoteDoc.empresa && x.uf == pDocEleLoteDoc.uf && x.tipodocumento == pDocEleLoteDoc.tipodocumento && x.numerolote == pDocEleLoteDoc.numerolote && x.sequencia == pDocEleLoteDoc.sequencia).FirstOrDefault();

                        bool inserir = false;

                        if (xmlDocumentoEletronicoLoteDoc == null)
                        {
                            inserir = true;

                            xmlDocumentoEletronicoLoteDoc = new xmldocumentoeletronicolote_documento();
                            xmlDocumentoEletronicoLoteDoc.grupo = pDocEleLoteDoc.grupo;
                            xmlDocumentoEletronicoLoteDoc.empresa = pDocEleLoteDoc.empresa;
                            xmlDocumentoEletronicoLoteDoc.uf = pDocEleLoteDoc.uf;
                            xmlDocumentoEletronicoLoteDoc.tipodocumento = pDocEleLoteDoc.tipodocumento;
                            xmlDocumentoEletronicoLoteDoc.numerolote = pDocEleLoteDoc.numerolote;
                            xmlDocumentoEletronicoLoteDoc.sequencia = pDocEleLoteDoc.sequencia;
                            // The descriptive fields of the document are copied only when the row
                            // is created. Existing rows keep whatever values they already had.
                            xmlDocumentoEletronicoLoteDoc.filialdocumento = pDocEleLoteDoc.filialdocumento;
                            xmlDocumentoEletronicoLoteDoc.unidadedocumento = pDocEleLoteDoc.unidadedocumento;
                            xmlDocumentoEletronicoLoteDoc.cnpjcpfcodigoemissordocumento = pDocEleLoteDoc.cnpjcpfcodigoemissordocumento;
                            xmlDocumentoEletronicoLoteDoc.diferencidornumerodocumento = pDocEleLoteDoc.diferenciadornumerodocumento;
                            xmlDocumentoEletronicoLoteDoc.seriedocumento = pDocEleLoteDoc.seriedocumento;
                            xmlDocumentoEletronicoLoteDoc.dtemissaodocumento = pDocEleLoteDoc.dtemissaodocumento;
                            xmlDocumentoEletronicoLoteDoc.numerosequenciadocumento = pDocEleLoteDoc.numerosequenciadocumento;
                        }

                        Regex reg = new Regex(@"<retCTe.*?</retCTe>", RegexOptions.IgnoreCase);
                        Match match = reg.Match(pRetornoWS.responseValue);

                        // If the response holds no retCTe on a single line, xmldocumento keeps its
                        // previous value, or stays empty on a new row.
                        if (match.Success)
                            xmlDocumentoEletronicoLoteDoc.xmldocumento = match.Value;

                        if (inserir)
                        {
                            repXmlDocEleLoteDoc.Adicionar(xmlDocumentoEletronicoLoteDoc);
                        }
                        else
                        {
                            // Only xmldocumento is listed, so an update does not touch the copied
                            // document fields or any timestamp.
                            repXmlDocEleLoteDoc.Atualizar(xmlDocumentoEletronicoLoteDoc, "xmldocumento");
                        }

                        repXmlDocEleLoteDoc.SaveAll();
                    }
                }
            }
            catch (Exception ex)
            { plog.GravarLog(enuTipoLog.Error, this.ToString() + ".GravarXMLEnviarLoteDocumento", null, null, new int?(158), new int?(pDocEleLoteDoc.grupo), new int?(pDocEleLoteDoc.empresa), null, null, null, new int?(pDocEleLoteDoc.tipodocumento), new long?(pDocEleLoteDoc.numerolote), pDocEleLoteDoc.uf, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null); }
        }

        /// <summary>
        /// Returns the endpoint URL, or erro plus a message. It uses one of two tables:
        /// servicovirtualcontingencia_servico when pContingencia is true, or
        /// estado_parametrodocumentoeletronico otherwise. The column is chosen by environment in
        /// both cases, and an empty result is rejected at the end.
        /// </summary>
        private localizarUrlWSSefaz LocalizarUrlWSSefaz(Transacao pTransacao, bool pContingencia, int? pModalidadeContingencia, string pServicoVirtualContingencia, int pAmbienteEmissao, int pTipoDocumento, string pVersaoLayout, string pPais, string pUF, ServicoDocumentoEletronico pServicoDocumentoEletronico, documentoeletronicoeventoregistrado pDocEventoReg = null)
        {
            localizarUrlWSSefaz retorno = new localizarUrlWSSefaz();

            string sUf = null;

            // For tipo 143 with an event record of tipodocumento 171, the UF is derived from the
            // related desacordo record's access key instead of pUF. Every other call uses pUF
            // directly.
            if (pTipoDocumento == 143 && pDocEventoReg.tipodocumento == 171)
            {
                int nCodigoIBGETransmissao = 0;

                using (desacordoprestacaoservicoRepositorio repDesacordoPrestacaoServico = new desacordoprestacaoservicoRepositorio(pTransacao.getContext()))
                {
                    var desacordoPrestacaoServico = repDesacordoPrestacaoServico.Get(x => x.id == pDocEventoReg.numerosequenciadocumento).FirstOrDefault();

                    if (desacordoPrestacaoServico == null)
                    {
                        retorno.erro = true;
                        retorno.mensagem = "Processo Abortado! Desacordo Prestação de Serviço não encontrado.";
                        return retorno;
                    }

                    // The first two characters of chaveacesso are read as an integer IBGE code.
                    // For example, a key beginning "35" gives 35, which is then looked up in
                    // estado. A key shorter than two characters or with non-digits throws, and the
                    // caller's catch handles it.
                    nCodigoIBGETransmissao = System.Convert.ToInt32(desacordoPrestacaoServico.chaveacesso.Substring(0, 2));
                }

                using (estadoRepositorio repEstado = new estadoRepositorio(pTransacao.getContext()))
                {
                    // The state is matched on codigoibge, and its sigla becomes the UF for the
                    // non-contingency lookup below.
                    var estado = repEstado.Get(x => x.codigoibge == nCodigoIBGETransmissao).FirstOrDefault();

                    if (estado == null)
                    {
                        retorno.erro = true;
                        retorno.mensagem = string.Format("Processo Abortado! Estado codigo ibge {0} não encontrado.", nCodigoIBGETransmissao);
                        return retorno;
                    }

                    sUf = estado.sigla;
                }
            }
            else
                sUf = pUF;

            // In contingency the UF is not used. The URL comes only from the virtual service code,
            // document type, service and layout version.
            if (pContingencia)
            {
                // Only modality 2 is accepted. Cancellation, lookup and status calls pass the
                // literal 2, so for them this check always passes. The lot send passes the value
                // from its configuration row.
                if (pModalidadeContingencia.Value != 2)
                {
                    retorno.erro = true;
                    retorno.mensagem = "Processo Abortado! Modalidade de contingência não homologada.";
                    return retorno;
                }

                if (string.IsNullOrEmpty(pServicoVirtualContingencia))
                {
                    retorno.erro = true;
                    retorno.mensagem = "Processo Abortado! Serviço Virtual Contingência não definido.";
                    return retorno;
                }

                using (servicovirtualcontingencia_servicoRepositorio repServVirCon = new servicovirtualcontingencia_servicoRepositorio(pTransacao.getContext()))
                {
                    // All four of codigo, tipodocumento, service and versaolayout must match. For
                    // example, a row for the right code but another layout version is not found,
                    // and the method returns "URL not located".
                    servicovirtualcontingencia_servico servVirCon = repServVirCon.Get(x => x.codigo == pServicoVirtualContingencia && x.tipodocumento == pTipoDocumento && x.servicodocumentoeletronico == (int)pServicoDocumentoEletronico && x.versaolayout == pVersaoLayout).FirstOrDefault();

                    if (servVirCon == null)
                    {
                        retorno.erro = true;
                        retorno.mensagem = "Processo Abortado! URL do webservice não localizada.";
                        return retorno;
                    }

                    // An emission environment of exactly 1 selects the ...producao column. Any
                    // other value, including 2 or 0, selects the ...homologacao column.
                    if (pAmbienteEmissao == 1)
                        retorno.urlwebservice = servVirCon.urlwebservicedocumentoeletronicoproducao;
                    else
                        retorno.urlwebservice = servVirCon.urlwebservicedocumentoeletronicohomologacao;
                }
            }
            else
            {
                using (estado_parametrodocumentoeletronicoRepositorio repEstPar = new estado_parametrodocumentoeletronicoRepositorio(pTransacao.getContext()))
                {
                    // This lookup matches tipodocumento against the literal 6 rather than
                    // pTipoDocumento, while the contingency lookup above uses pTipoDocumento.
                    var estPar = repEstPar.Get(x => x.pais == pPais && x.sigla == sUf && x.tipodocumento == 6 && x.servicodocumentoeletronico == (int)pServicoDocumentoEletronico && x.versaolayout == pVersaoLayout).FirstOrDefault();

                    if (estPar == null)
                    {
                        retorno.erro = true;
                        retorno.mensagem = "Processo Abortado! URL do webservice não localizada.";
                        return retorno;
                    }

                    if (pAmbienteEmissao == 1)
                        retorno.urlwebservice = estPar.urlwebservicedocumentoeletronicoproducao;
                    else
                        retorno.urlwebservice = estPar.urlwebservicedocumentoeletronicohomologacao;
                }
            }

            // This also catches a matching configuration row whose chosen URL column is null or
            // empty. Such a row is treated exactly like a missing row.
            if (string.IsNullOrEmpty(retorno.urlwebservice))
            {
                retorno.erro = true;
                retorno.mensagem = "Processo Abortado! URL do webservice não localizada.";
                return retorno;
            }
            else
            {
                // erro and mensagem are set explicitly on success, so callers can test erro
                // without relying on the type's defaults.
                retorno.erro = false;
                retorno.mensagem = "Sucesso.";
            }
                

            return retorno;
        }

        /// <summary>
        /// Interprets a lot transmission response. It rejects non-service or empty responses and
        /// extracts the first retCTe. It reads the protocol fields when present and passes
        /// everything to fnc_documentoeletronicolote_processar_retornows. On success it runs the
        /// follow-up action for each document that the function reports as authorized.
        /// </summary>
        private DrateVioVirtual2.RetornoDrateVioVirtual2 ProcessarRetornoEnviarLoteDocumentoEletronicoLote(Transacao pTransacao, LogIncluir plog, int pGrupo, int pEmpresa, string pUF, int pTipoDocumento, long pNumeroLote, RestRetorno pRetornoWS)
        {
            DrateVioVirtual2.RetornoDrateVioVirtual2 retorno = new DrateVioVirtual2.RetornoDrateVioVirtual2() { TipoDocumento = DrateVioVirtual2.TipoDocumento.Item6, Grupo = pGrupo, Empresa = pEmpresa, UF = pUF, NumeroLote = pNumeroLote };

            try
            {
                // A null response skips straight to the else branch, which reports that the web
                // service return could not be obtained.
                if (pRetornoWS != null)
                {
                    if (pRetornoWS.situacao != SituacaoRetorno.Retorno_do_WebService)
                    {
                        retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                        retorno.Mensagem = string.Format("Erro IxlaNorWS, Message: {0}", pRetornoWS.descricaoRetorno);
                        return retorno;
                    }
                    else if (string.IsNullOrEmpty(pRetornoWS.responseValue))
                    {
                        retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                        retorno.Mensagem = "Processo Abortado! Não foi possível obter o retorno do WebService.";
                        return retorno;
                    }

                    // The response is the whole SOAP reply. Only the first single-line retCTe
                    // element is deserialized, and a response without one is treated like an empty
                    // response.
                    Regex reg = new Regex(@"<retCTe.*?</retCTe>", RegexOptions.IgnoreCase);
                    Match match = reg.Match(pRetornoWS.responseValue);

                    if (!match.Success)
                    {
                        retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                        retorno.Mensagem = "Processo Abortado! Não foi possível obter o retorno do WebService.";
                        return retorno;
                    }

                    TRetCTe tRetCTe = TRetCTe.Deserialize(match.Value);
					
					// These stay null when the reply has no protCTe or infProt, for example when
					// the lot itself is rejected. The function then receives only the top-level
					// cStat and xMotivo. procStatusXml and xmlRetornoProcessamento are never set
					// here and are always passed as null.
					string chCTe = null;
					DateTime? dhRecbto = null;
					int? cStat = null;
					string xMotivo = null;
					long? nProt = null;
					string digVal = null;
					string procStatusXml = null;
					string xmlRetornoProcessamento = null;
					
					if (tRetCTe.protCTe != null && tRetCTe.protCTe.infProt != null)
                    {
						if (!string.IsNullOrEmpty(tRetCTe.protCTe.infProt.dhRecbto))
                            dhRecbto = System.Convert.ToDateTime(tRetCTe.protCTe.infProt.dhRecbto, new CultureInfo("pt-BR"));
						
						if (!string.IsNullOrEmpty(tRetCTe.protCTe.infProt.cStat))
                            cStat = System.Convert.ToInt32(tRetCTe.protCTe.infProt.cStat);
						
						xMotivo = tRetCTe.protCTe.infProt.xMotivo;
						
						if (!string.IsNullOrEmpty(tRetCTe.protCTe.infProt.nProt))
                            nProt = System.Convert.ToInt64(tRetCTe.protCTe.infProt.nProt);
						
						// digVal arrives as bytes after deserialization and is handed to the
						// function as a Base64 string.
						if (tRetCTe.protCTe.infProt.digVal != null)
                            digVal = System.Convert.ToBase64String(tRetCTe.protCTe.infProt.digVal);
						
						chCTe = tRetCTe.protCTe.infProt.chCTe;
					}
					
                    using (fnc_documentoeletronicolote_processar_retornowsFuncao fnc = new fnc_documentoeletronicolote_processar_retornowsFuncao(pTransacao.getContext()))
                    {
                        // The top-level cStat goes through Convert.ToInt32, which yields 0 for a
                        // null string and throws for non-numeric text. The throw lands in this
                        // method's catch.
                        var tmpFncDocEleLoteProReWS = fnc.Executar(pGrupo, pEmpresa, pUF, pTipoDocumento, pNumeroLote, chCTe, System.Convert.ToInt32(tRetCTe.cStat), tRetCTe.xMotivo, dhRecbto, cStat, xMotivo, nProt, digVal, procStatusXml, xmlRetornoProcessamento);

                        if (tmpFncDocEleLoteProReWS.erro)
                        {
                            retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                            retorno.Mensagem = tmpFncDocEleLoteProReWS.mensagem;
                            return retorno;
                        }
                        else
                        {
							// Item1 is set whenever the database function reports no error.
							// Whether the document was actually authorized is decided by the
							// function and reflected in its mensagem and jsdocumentos, not in
							// cStat here.
							retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item1;
							retorno.Mensagem = tmpFncDocEleLoteProReWS.mensagem;

							// jsdocumentos is a JSON array of document rows returned by the
							// function. When it is null, empty or an empty array, no follow-up
							// actions run.
							if (!string.IsNullOrEmpty(tmpFncDocEleLoteProReWS.jsdocumentos))
							{
								var lst = new JavaScriptSerializer().Deserialize<List<fnc_documentoeletronicolote_processar_retornowsdoc>>(tmpFncDocEleLoteProReWS.jsdocumentos);

								if (lst.Count > 0)
								{
									foreach (var item in lst)
									{
										// Only rows in situation 3 get the follow-up action. Rows
										// in any other situation are skipped without logging.
										if (item.situacao == 3) // Autorizado o uso do CT-e
										{
											using (fnc_documentoeletronicolote_documento_processar_acaoFuncao fncAcAd = new fnc_documentoeletronicolote_documento_processar_acaoFuncao(pTransacao.getContext()))
											{
												// The document identity comes from the JSON row,
												// while the UF, the lot number and the chCTe from
												// this reply's protocol come from the current lot.
												var resAcAd = fncAcAd.Executar(item.tipodocumento, item.grupo, item.empresa, item.filial, item.unidade, item.diferenciadornumero, item.serie, item.numero, pUF, pNumeroLote, chCTe);

												if (resAcAd.erro)
												{
													// A failed follow-up action is logged as a warning
													// only. It does not change SituacaoProcessamento,
													// and the remaining documents are still processed.
													plog.GravarLog(enuTipoLog.Warning, this.ToString() + ".ProcessarRetornoEnviarLoteDocumentoEletronicoLote.AcaoAdicional", resAcAd.mensagem, null, new int?(item.tipodocumento), new int?(item.grupo), new int?(item.empresa), new int?(item.filial), new int?(item.unidade), new int?(item.diferenciadornumero), new int?(item.serie), new long?(item.numero), null, null);
												}
											}
										}
									}
								}
							}
						}
                    }
                }
                else
                { 
                    retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                    retorno.Mensagem = "Processo Abortado! Não foi possível obter o retorno do WebService.";
                    return retorno;
                }
            }
            catch (Exception ex)
            {
                plog.GravarLog(enuTipoLog.Error, this.ToString() + ".ProcessarRetornoEnviarLoteDocumentoEletronicoLote",
                    null, null, new int?(158), new int?(pGrupo), new int?(pEmpresa), null, null, null, new int?(pTipoDocumento), new long?(pNumeroLote), pUF,
                    null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                retorno.Mensagem = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
            }

            return retorno;
        }

        /// <summary>
        /// Cancels an authorized document. It checks the conhecimento, finds or registers the
        /// cancellation event and locates the event's lot. It then loads layout and certificate
        /// configuration for that event, builds, signs and sends the event XML, stores the exchange
        /// and interprets the reply. Failures return CodigoRetorno false with a DescricaoRetorno.
        /// </summary>
        public DrateVioVirtual2.RetornoDrateVioVirtual2Simples CancelamentoDocumentoEletronico(Transacao pTransacao, LogIncluir plog, int pTipoDocumento, int pGrupo, int pEmpresa, int pFilial, int pUnidade, string pCnpjCpfCodigo, int pDiferenciadorNumero, int pSerie, int pNumeroSequencia, int pCodigoUsuario, string pJustificativa)
        {
            DrateVioVirtual2.RetornoDrateVioVirtual2Simples retorno = new DrateVioVirtual2.RetornoDrateVioVirtual2Simples();

            try
            {
                #region Localizar/Incluir Lote

                long? sequenciaEvento = null;
                documentoeletronicolote docEleLote = null;

                try
                {
                    using (conhecimentoRepositorio repConhecimento = new conhecimentoRepositorio(pTransacao.getContext()))
                    {
                        // The document is matched on all seven identity fields. If no row matches,
                        // the method stops before any event is registered.
                        var conhecimento = repConhecimento.Get(x => x.grupo == pGrupo && x.empresa == pEmpresa && x.filial == pFilial && x.unidade == pUnidade && x.diferenciadornumero == pDiferenciadorNumero && x.serie == pSerie && x.numero == pNumeroSequencia).FirstOrDefault();

                        if (conhecimento == null)
                        {
                            retorno.CodigoRetorno = false;
                            retorno.DescricaoRetorno = "Processo Abortado! Documento não encontrado.";
                            return retorno;
                        }

                        // A conhecimento with dtcancelamento set is refused, so a repeat call
                        // after a successful cancellation is rejected here before any request is
                        // sent.
                        if (conhecimento.dtcancelamento.HasValue)
                        {
                            retorno.CodigoRetorno = false;
                            retorno.DescricaoRetorno = "Processo Abortado! O documento já foi cancelado anteriormente.";
                            return retorno;
                        }

                        // Any situacaocte other than 3 is refused, as the message says the
                        // document must be authorized. For example, situacaocte 2 stops the
                        // process here.
                        if (conhecimento.situacaocte != 3)
                        {
                            retorno.CodigoRetorno = false;
                            retorno.DescricaoRetorno = "Processo Abortado! O documento deve estar autorizado para efetuar o cancelamento.";
                            return retorno;
                        }
                    }

                    using (documentoeletronicoeventoregistradoRepositorio repDocEventoReg = new documentoeletronicoeventoregistradoRepositorio(pTransacao.getContext()))
                    {
                        // An event already registered for this document under code 110111 is
                        // reused. Because the insert below uses the same code, a retried
                        // cancellation finds the earlier registration instead of creating a second
                        // one.
                        var docEventoReg = repDocEventoReg.Get(x => x.tipodocumento == pTipoDocumento && x.grupodocumento == pGrupo && x.empresadocumento == pEmpresa && x.filialdocumento == pFilial && x.unidadedocumento == pUnidade && x.diferenciadornumerodocumento == pDiferenciadorNumero && x.seriedocumento == pSerie && x.numerosequenciadocumento == pNumeroSequencia && x.documentoeletronicoevento == 110111).FirstOrDefault();

                        if (docEventoReg != null)
                        {
                            sequenciaEvento = docEventoReg.sequencia;
                        }
                        else
                        {
                            using (fnc_documentoeletronicoeventoregistrado_processarFuncao fnc = new fnc_documentoeletronicoeventoregistrado_processarFuncao(pTransacao.getContext()))
                            {
                                // The "I" call registers the event with the caller's justification
                                // and user code. Its returned sequencia identifies the event for
                                // every later step.
                                var fncDocEventoReg = fnc.Executar("I", pTipoDocumento, pGrupo, pEmpresa, pFilial, pUnidade, pDiferenciadorNumero, pSerie, pNumeroSequencia, pCnpjCpfCodigo, 2, pCodigoUsuario, 110111, pJustificativa, 5, null, null, null, null, null);

                                if (fncDocEventoReg.erro)
                                {
                                    retorno.CodigoRetorno = false;
                                    retorno.DescricaoRetorno = fncDocEventoReg.mensagem;
                                    return retorno;
                                }

                                sequenciaEvento = fncDocEventoReg.sequencia;
                            }
                        }
                    }

                    // sequenciaEvento.Value throws if the function returned no sequence. The
                    // step's catch turns that into an error return.
                    using (documentoeletronicoloteRepositorio repDocEleLote = new documentoeletronicoloteRepositorio(pTransacao.getContext()))
                        docEleLote = repDocEleLote.BuscarLoteEvento(sequenciaEvento.Value);

                    if (docEleLote == null)
                    {
                        retorno.CodigoRetorno = false;
                        retorno.DescricaoRetorno = "Processo Abortado! Lote do evento não encontrado.";
                        return retorno;
                    }
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".CancelamentoDocumentoEletronico.LocalizarIncluirLote", null, null, new int?(6), new int?(pGrupo), new int?(pEmpresa), new int?(pFilial), new int?(pUnidade), new int?(pDiferenciadorNumero), new int?(pSerie), new long?(pNumeroSequencia), null, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                    string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                    retorno.CodigoRetorno = false;
                    retorno.DescricaoRetorno = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
                    return retorno;
                }

                #endregion

                #region Localizar Configurações

                fnc_documentoeletronicoversaolayout_retornar docEleVersaoLayout = null;
                string enderecoWebService = null;

                try
                {
                    using (fnc_documentoeletronicoversaolayout_retornarFuncao fnc = new fnc_documentoeletronicoversaolayout_retornarFuncao(pTransacao.getContext()))
                    {
                        // The configuration is loaded for the event sequence, so the layout
                        // version, certificate serial and emitter UF/country are those that apply
                        // to this event.
                        docEleVersaoLayout = fnc.Executar(1, pTipoDocumento, pGrupo, pEmpresa, pFilial, pUnidade, 1, sequenciaEvento, 2, null);

                        if (docEleVersaoLayout.erro)
                        {
                            retorno.CodigoRetorno = false;
                            retorno.DescricaoRetorno = docEleVersaoLayout.mensagem;
                            return retorno;
                        }
                    }

                    if (string.IsNullOrEmpty(docEleVersaoLayout.numeroserialcertificadodigital))
                    {
                        retorno.CodigoRetorno = false;
                        retorno.DescricaoRetorno = "Processo Abortado! Certificado digital não defino nas configurações da empresa.";
                        return retorno;
                    }

                    // contingencia is stored as an integer and only 1 counts as true. The modality
                    // is passed as the literal 2, and the service is RecepcaoEventoCTe.
                    var localizarUrlWSSefaz = this.LocalizarUrlWSSefaz(pTransacao, docEleVersaoLayout.contingencia == 1, 2, docEleVersaoLayout.servicovirtualcontingencia, docEleVersaoLayout.ambienteemissao.Value, pTipoDocumento, docEleVersaoLayout.versaolayout, docEleVersaoLayout.paisemissor, docEleVersaoLayout.ufemissor, ServicoDocumentoEletronico.RecepcaoEventoCTe, null);

                    if (localizarUrlWSSefaz.erro)
                    {
                        retorno.CodigoRetorno = false;
                        retorno.DescricaoRetorno = localizarUrlWSSefaz.mensagem;
                        return retorno;
                    }

                    enderecoWebService = localizarUrlWSSefaz.urlwebservice;
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".CancelamentoDocumentoEletronico.CarregarConfigurações", null, null, new int?(pTipoDocumento), new int?(pGrupo), new int?(pEmpresa), new int?(pFilial), new int?(pUnidade), new int?(pDiferenciadorNumero), new int?(pSerie), new long?(pNumeroSequencia), null, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                    string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                    retorno.CodigoRetorno = false;
                    retorno.DescricaoRetorno = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
                    return retorno;
                }

                #endregion

                #region Gerar Envio

                // The builder is bound to the emitter UF from the configuration, and its
                // ContentType and EnvelopeSoapWS are used in the transmission stage.
                XmlCancelamentoDocumentoEletronico xml = new XmlCancelamentoDocumentoEletronico(docEleVersaoLayout.ufemissor);
                System.Xml.XmlDocument xmlEnvio = null;

                try
                {
                    // The cancellation XML is generated from the registered event sequence rather
                    // than from pJustificativa. The justification reaches it only through the
                    // event record written above.
                    xmlEnvio = xml.GerarCancelamentoDocumentoEletronico(pTransacao, plog, pGrupo, pEmpresa, pFilial, pUnidade, pCodigoUsuario, sequenciaEvento.Value);
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".CancelamentoDocumentoEletronico.GerarEnvio", null, null, new int?(pTipoDocumento), new int?(pGrupo), new int?(pEmpresa), new int?(pFilial), new int?(pUnidade), new int?(pDiferenciadorNumero), new int?(pSerie), new long?(pNumeroSequencia), null, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                    string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                    retorno.CodigoRetorno = false;
                    retorno.DescricaoRetorno = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
                    return retorno;
                }

                #endregion

                #region Transmissão do Envio

                System.Xml.XmlDocument xmlAssinaturaDigital = null;
                RestRetorno restRetorno = null;

                try
                {
                    var certificado = CertificadoDigital.GetCertificado(docEleVersaoLayout.numeroserialcertificadodigital);

                    // Events are signed with "eventoCTe" and "Id" as the element and attribute
                    // arguments. Lots pass "CTe" instead.
                    using (AssinaturaDigital assinaturaDigital = new AssinaturaDigital())
                        xmlAssinaturaDigital = assinaturaDigital.AssinaDocumento(certificado, "eventoCTe", xmlEnvio, TipoAssinatura.Usar_Documento, true, "Id", TipoAlgoritmoAssinatura.SHA1, false);

                    var restCliente = new RestCliente(enderecoWebService, HttpVerb.POST, xml.ContentType, certificado, false);
                    // The exact UTF-8 XML declaration text is removed before the document is
                    // placed into the envelope, since a declaration may only appear at the start
                    // of an XML document. Any other declaration spelling would be left in place.
                    restCliente.postDados = string.Format(xml.EnvelopeSoapWS, xmlAssinaturaDigital.OuterXml.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", ""));

                    restRetorno = restCliente.MakeRequest(TipoClient.HttpClient, true, SecurityProtocolType.Tls12);
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".CancelamentoDocumentoEletronico.Transmitir", null, null, new int?(pTipoDocumento), new int?(pGrupo), new int?(pEmpresa), new int?(pFilial), new int?(pUnidade), new int?(pDiferenciadorNumero), new int?(pSerie), new long?(pNumeroSequencia), null, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                    string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                    retorno.CodigoRetorno = false;
                    retorno.DescricaoRetorno = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
                    return retorno;
                }

                #endregion

                #region Gravar Envio e Retorno

                // Storage is keyed by the lot that BuscarLoteEvento returned, not by the caller's
                // identifiers. The event sequence is stored with the row on insert.
                this.GravarXMLCancelar(pTransacao, plog, docEleLote.grupo, docEleLote.empresa, docEleLote.uf, docEleLote.tipodocumento, docEleLote.numerolote, sequenciaEvento.Value, xmlAssinaturaDigital.OuterXml, restRetorno);

                #endregion

                #region Processar Retorno

                // The lot row is passed so that the processor can call the return-processing
                // function with the lot's keys.
                retorno = this.ProcessarRetornoCancelamentoDocumentoEletronico(pTransacao, plog, pTipoDocumento, pGrupo, pEmpresa, pFilial, pUnidade, pCnpjCpfCodigo, pDiferenciadorNumero, pSerie, pNumeroSequencia, pCodigoUsuario, pJustificativa, docEleLote, restRetorno);

                #endregion
            }
            catch (Exception ex)
            {
                // This catch uses the shorter GravarLog overload, without the document identifiers
                // logged by the stage catches.
                plog.GravarLog(enuTipoLog.Error, this.ToString() + ".CancelamentoDocumentoEletronico", ex, true, this.EventoWindowsLog, this.EventoWindowsFonte);

                string message = ex.Message == null ? "" : ex.Message.ToString();
                string innerException = ex.InnerException == null ? "" : ex.InnerException.ToString();
                string stackTrace = ex.StackTrace == null ? "" : ex.StackTrace.ToString();

                retorno.CodigoRetorno = false;
                retorno.DescricaoRetorno = string.Format("Erro IxlaNorWS, Message: {0};\r\n InnerException: {1};\r\n StackTrace: {2}", message, innerException, stackTrace);
            }

            return retorno;
        }

        /// <summary>
        /// Stores a cancellation exchange in xmldocumentoeletronicocancelamento. It is called after
        /// a direct cancellation and from event synchronization. It writes only when the reply is a
        /// real service return that contains a retEventoCTe with a protocol number. Exceptions are
        /// logged and swallowed.
        /// </summary>
        private void GravarXMLCancelar(Transacao pTransacao, LogIncluir plog, int pGrupo, int pEmpresa, string pUF, int pTipoDocumento, long pNumeroLote, long pSequencia, string pEnvio, RestRetorno pRetornoWS)
        {
            try
            {
                if (pRetornoWS.situacao == SituacaoRetorno.Retorno_do_WebService)
                {
                    Regex reg = new Regex(@"<retEventoCTe.*?</retEventoCTe>", RegexOptions.IgnoreCase);
                    Match match = reg.Match(pRetornoWS.responseValue);

                    // A reply without a single-line retEventoCTe is dropped silently. Unlike the
                    // lot saver, nothing at all is written in that case.
                    if (!match.Success)
                        return;

                    TRetEvento tRetEvento = TRetEvento.Deserialize(match.Value);

                    // A retEventoCTe without infEvento is logged as a warning and nothing is
                    // stored.
                    if (tRetEvento.infEvento == null)
                    {
                        string mensagem = "Processo Abortado! Não foi possível obter os dados de retorno do evento.";
                        plog.GravarLog(enuTipoLog.Warning, this.ToString() + ".GravarXMLCancelar", null, mensagem, new int?(158), new int?(pGrupo), new int?(pEmpresa), null, null, null, new int?(pTipoDocumento), new long?(pNumeroLote), pUF, null, null);
                        return;
                    }

                    DateTime? dhRegEvento = null;
                    long? nProt = null;

                    if (!string.IsNullOrEmpty(tRetEvento.infEvento.dhRegEvento))
                        dhRegEvento = DateTime.Parse(tRetEvento.infEvento.dhRegEvento);

                    if (!string.IsNullOrEmpty(tRetEvento.infEvento.nProt))
                        nProt = long.Parse(tRetEvento.infEvento.nProt);

                    // Without a protocol number no cancellation row is written. A rejected
                    // cancellation therefore leaves no record in this table.
                    if (!nProt.HasValue)
                        return;

                    using (xmldocumentoeletronicocancelamentoRepositorio repXmlDocEleCanc = new xmldocumentoeletronicocancelamentoRepositorio(pTransacao.getContext()))
                    {
                        var xmlDocumentoEletronicoCancelamento = repXmlDocEleCanc.Get(x => x.grupo == pGrupo && x.empresa == pEmpresa && x.uf == pUF && x.tipodocumento == pTipoDocumento && x.numerolote == pNumeroLote).FirstOrDefault();

                        bool inserir = false;

                        if (xmlDocumentoEletronicoCancelamento == null)
                        {
                            inserir = true;

                            xmlDocumentoEletronicoCancelamento = new xmldocumentoeletronicocancelamento();
                            // id is set to 0 only for new rows.
                            xmlDocumentoEletronicoCancelamento.id = 0;
                            xmlDocumentoEletronicoCancelamento.grupo = pGrupo;
                            xmlDocumentoEletronicoCancelamento.empresa = pEmpresa;
                            xmlDocumentoEletronicoCancelamento.uf = pUF;
                            xmlDocumentoEletronicoCancelamento.tipodocumento = pTipoDocumento;
                            xmlDocumentoEletronicoCancelamento.numerolote = pNumeroLote;
                            xmlDocumentoEletronicoCancelamento.sequencia = pSequencia;
                            // The access key and sequence are recorded only on insert. An existing
                            // row for the same lot keeps its first chaveacesso and sequencia.
                            xmlDocumentoEletronicoCancelamento.chaveacesso = tRetEvento.infEvento.chCTe;
                            xmlDocumentoEletronicoCancelamento.dtinc = System.DateTime.Now;
                        }

                        // These four values are overwritten on every call, both insert and update.
                        // That includes setting dtcancelamento to null when the reply has no
                        // dhRegEvento.
                        xmlDocumentoEletronicoCancelamento.dtcancelamento = dhRegEvento;
                        xmlDocumentoEletronicoCancelamento.numeroprotocolo = nProt;
                        xmlDocumentoEletronicoCancelamento.xmlenvio = pEnvio;
                        xmlDocumentoEletronicoCancelamento.xmlretorno = match.Value;

                        if (inserir)
                        {
                            repXmlDocEleCanc.Adicionar(xmlDocumentoEletronicoCancelamento);
                        }
                        else
                        {
                            xmlDocumentoEletronicoCancelamento.dtalt = System.DateTime.Now;
                            repXmlDocEleCanc.Atualizar(xmlDocumentoEletronicoCancelamento, "dtcancelamento", "numeroprotocolo", "xmlenvio", "xmlretorno", "dtalt");
                        }

                        repXmlDocEleCanc.SaveAll();
                    }
                }
            }
            catch (Exception ex)
            { plog.GravarLog(enuTipoLog.Error, this.ToString() + ".GravarXMLEnviar", null, null, new int?(158), new int?(pGrupo), new int?(pEmpresa), null, null, null, new int?(pTipoDocumento), new long?(pNumeroLote), pUF, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null); }
        }

        /// <summary>
        /// Looks up a document's protocol by access key. For the company's own documents
        /// (pDocumentoEletronicoTerceiro false) it also requires the conhecimento's lot, and
        /// through the processor it updates stored returns and events. Any caught exception makes
        /// it return null, while validation failures return an object with erro set.
        /// </summary>
        public retConsultarDocumentoEletronico ConsultarDocumentoEletronico(Transacao pTransacao, LogIncluir plog, int pTipoDocumento, int pGrupo, int pEmpresa, int pFilial, int pUnidade, bool pDocumentoEletronicoTerceiro, string pChaveAcessoDocumento, fnc_documentoeletronicoversaolayout_retornar pDocumentoEletronico)
        {
            retConsultarDocumentoEletronico retorno = new retConsultarDocumentoEletronico();

            try
            {
                #region Localizar Configurações

                conhecimento con = null;
                documentoeletronicolote docEleLote = null;
                string enderecoWebService = null;

                try
                {
                    // The certificate check comes first because the HTTPS request below needs the
                    // certificate even though the consultation XML itself is not signed.
                    if (string.IsNullOrEmpty(pDocumentoEletronico.numeroserialcertificadodigital))
                    {
                        retorno.erro = true;
                        retorno.mensagem = "Processo Abortado! Certificado digital não defino nas configurações da empresa.";
                        return retorno;
                    }

                    // contingencia is an integer where only 1 means true. The modality is the
                    // literal 2, and the service is ConsultaProtocoloCTe.
                    var localizarUrlWSSefaz = this.LocalizarUrlWSSefaz(pTransacao, pDocumentoEletronico.contingencia == 1, 2, pDocumentoEletronico.servicovirtualcontingencia, pDocumentoEletronico.ambienteemissao.Value, pTipoDocumento, pDocumentoEletronico.versaolayout, pDocumentoEletronico.paisemissor, pDocumentoEletronico.ufemissor, ServicoDocumentoEletronico.ConsultaProtocoloCTe, null);

                    if (localizarUrlWSSefaz.erro)
                    {
                        retorno.erro = true;
                        retorno.mensagem = localizarUrlWSSefaz.mensagem;
                        return retorno;
                    }

                    enderecoWebService = localizarUrlWSSefaz.urlwebservice;

                    // Third-party documents skip the conhecimento and lot lookup, so con and
                    // docEleLote stay null for them. The processor only uses those two for own
                    // documents.
                    if (!pDocumentoEletronicoTerceiro)
                    {
                        using (conhecimentoRepositorio repConhecimento = new conhecimentoRepositorio(pTransacao.getContext()))
                        {
                            con = repConhecimento.Get(x => x.chaveacessocte == pChaveAcessoDocumento).FirstOrDefault();

                            if (con != null)
                            {
                                using (documentoeletronicoloteRepositorio repDocEleLote = new documentoeletronicoloteRepositorio(pTransacao.getContext()))
                                    docEleLote = repDocEleLote.BuscarLoteDocumento(6, con.grupo, con.empresa, con.filial, con.unidade, null, con.diferenciadornumero, con.serie, con.numero);
                            }
                        }

                        // This check ensures that the processor receives a non-null lot whenever
                        // it handles an own document. Its uf and numerolote are dereferenced there
                        // without further checks.
                        if (docEleLote == null)
                        {
                            retorno.erro = true;
                            retorno.mensagem = "Processo Abortado! Lote do documento não localizado.";
                            return retorno;
                        }
                    }
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".ConsultarDocumentoEletronico.CarregarConfigurações", null, null, new int?(pTipoDocumento), new int?(pGrupo), new int?(pEmpresa), new int?(pFilial), new int?(pUnidade), null, null, null, pDocumentoEletronico.ufemissor, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);
                    // Returns null, not an error object. The same is true for the generation,
                    // transmission and outer catches below.
                    return null;
                }

                #endregion

                #region Gerar Envio

                XmlConsultarDocumentoEletronico xml = new XmlConsultarDocumentoEletronico(pDocumentoEletronico.ufemissor);
                System.Xml.XmlDocument xmlEnvio = null;

                try
                {
                    // The consultation XML is built from the environment, the access key and the
                    // layout version only, and it is sent unsigned.
                    xmlEnvio = xml.GerarConsultaDocumentoEletronico(pDocumentoEletronico.ambienteemissao.Value, pChaveAcessoDocumento, pDocumentoEletronico.versaolayout);
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".ConsultarDocumentoEletronico.GerarEnvio", null, null, new int?(pTipoDocumento), new int?(pGrupo), new int?(pEmpresa), new int?(pFilial), new int?(pUnidade), null, null, null, pDocumentoEletronico.ufemissor, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);
                    return null;
                }

                #endregion

                #region Transmissão do Envio

                RestRetorno restRetorno = null;

                try
                {
                    var certificado = CertificadoDigital.GetCertificado(pDocumentoEletronico.numeroserialcertificadodigital);

                    var restCliente = new RestCliente(enderecoWebService, HttpVerb.POST, xml.ContentType, certificado, false);
                    restCliente.postDados = string.Format(xml.EnvelopeSoapWS, xmlEnvio.OuterXml.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", ""));

                    restRetorno = restCliente.MakeRequest(TipoClient.HttpClient, true, SecurityProtocolType.Tls12);
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".ConsultarDocumentoEletronico.Transmitir", null, null, new int?(pTipoDocumento), new int?(pGrupo), new int?(pEmpresa), new int?(pFilial), new int?(pUnidade), null, null, null, pDocumentoEletronico.ufemissor, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);
                    return null;
                }

                #endregion

                #region Processar Retorno

                // The processor receives both the conhecimento and the lot, so it can write
                // protocol data and synchronize events for own documents.
                retorno = this.processarRetornoConsultarDocumentoEletronico(pTransacao, plog, pTipoDocumento, pGrupo, pEmpresa, pFilial, pUnidade, pDocumentoEletronicoTerceiro, pChaveAcessoDocumento, con, docEleLote, restRetorno);

                #endregion
            }
            catch (Exception ex)
            {
                plog.GravarLog(enuTipoLog.Error, this.ToString() + ".ConsultarDocumentoEletronico", ex, true, this.EventoWindowsLog, this.EventoWindowsFonte);
                return null;
            }

            return retorno;
        }

        /// <summary>
        /// Sends one registered event for a document. The configuration is taken from the event
        /// record, and the endpoint is resolved without contingency. The signed XML goes out as
        /// plain text, the lot row is updated with the exchange, and the reply is interpreted
        /// against pDocEleLote and pDocEventoReg. Failures return Item2 with a message.
        /// </summary>
        public DrateVioVirtual2.RetornoDrateVioVirtual2 EnviarLoteEvento(Transacao pTransacao, LogIncluir plog, string pChaveAcessoWS, int pGrupo, int pEmpresa, string pUF, int pTipoDocumento, long pNumeroLote, documentoeletronicolote pDocEleLote, documentoeletronicoeventoregistrado pDocEventoReg)
        {
            DrateVioVirtual2.RetornoDrateVioVirtual2 retorno = new DrateVioVirtual2.RetornoDrateVioVirtual2() { TipoDocumento = DrateVioVirtual2.TipoDocumento.Item6, Grupo = pGrupo, Empresa = pEmpresa, UF = pUF, NumeroLote = pNumeroLote };

            try
            {
                #region Localizar Configurações

                fnc_documentoeletronicoversaolayout_retornar docEleVersaoLayout = null;
                string enderecoWebService = null;

                try
                {
                    using (fnc_documentoeletronicoversaolayout_retornarFuncao fnc = new fnc_documentoeletronicoversaolayout_retornarFuncao(pTransacao.getContext()))
                    {
                        // Configuration is looked up with the event record's document identity and
                        // sequence, not with pGrupo and pEmpresa.
                        docEleVersaoLayout = fnc.Executar(1, pDocEventoReg.tipodocumento, pDocEventoReg.grupodocumento, pDocEventoReg.empresadocumento, pDocEventoReg.filialdocumento, pDocEventoReg.unidadedocumento, 1, pDocEventoReg.sequencia, 2, null);

                        if (docEleVersaoLayout.erro)
                        {
                            retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                            retorno.Mensagem = docEleVersaoLayout.mensagem;
                            return retorno;
                        }
                    }

                    // Contingency is always off for events, so modality and virtual service are
                    // null. Passing pDocEventoReg allows LocalizarUrlWSSefaz to replace
                    // pDocEleLote.uf with the UF derived from an access key for the special
                    // document and event type pair.
                    var localizarUrlWSSefaz = this.LocalizarUrlWSSefaz(pTransacao, false, null, null, docEleVersaoLayout.ambienteemissao.Value, pDocEleLote.tipodocumento, pDocEleLote.versaolayout, "BRA", pDocEleLote.uf, ServicoDocumentoEletronico.RecepcaoEventoCTe, pDocEventoReg);

                    if (localizarUrlWSSefaz.erro)
                    {
                        retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                        retorno.Mensagem = localizarUrlWSSefaz.mensagem;
                        return retorno;
                    }

                    enderecoWebService = localizarUrlWSSefaz.urlwebservice;
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".EnviarLoteEvento.CarregarConfigurações", null, null, new int?(158), new int?(pGrupo), new int?(pEmpresa), null, null, null, new int?(pTipoDocumento), new long?(pNumeroLote), pUF, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                    string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                    retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                    retorno.Mensagem = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
                    return retorno;
                }

                #endregion

                #region Gerar Envio

                XmlEnviarLoteEvento xml = new XmlEnviarLoteEvento(pDocEleLote.uf);
                System.Xml.XmlDocument xmlEnvio = null;

                try
                {
                    // The builder uses both the configuration row and the event record. Unlike the
                    // lot path, it is not followed by a check of collected messages.
                    xmlEnvio = xml.GerarEnviarLoteEvento(pTransacao, plog, docEleVersaoLayout, pDocEventoReg);
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".EnviarLoteEvento.GerarEnvio", null, null, new int?(158), new int?(pGrupo), new int?(pEmpresa), null, null, null, new int?(pTipoDocumento), new long?(pNumeroLote), pUF, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                    string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                    retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                    retorno.Mensagem = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
                    return retorno;
                }

                #endregion

                #region Transmissão do Envio

                System.Xml.XmlDocument xmlAssinaturaDigital = null;
                RestRetorno restRetorno = null;

                try
                {
                    var certificado = CertificadoDigital.GetCertificado(docEleVersaoLayout.numeroserialcertificadodigital);

                    using (AssinaturaDigital assinaturaDigital = new AssinaturaDigital())
                        xmlAssinaturaDigital = assinaturaDigital.AssinaDocumento(certificado, "eventoCTe", xmlEnvio, TipoAssinatura.Usar_Documento, true, "Id", TipoAlgoritmoAssinatura.SHA1, false);

                    var restCliente = new RestCliente(enderecoWebService, HttpVerb.POST, xml.ContentType, certificado, false);
                    restCliente.postDados = string.Format(xml.EnvelopeSoapWS, xmlAssinaturaDigital.OuterXml.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", ""));

                    restRetorno = restCliente.MakeRequest(TipoClient.HttpClient, true, SecurityProtocolType.Tls12);
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".EnviarLoteEvento.Transmitir", null, null, new int?(pTipoDocumento), new int?(pGrupo), new int?(pEmpresa), null, null, null, null, pDocEventoReg.numerolote, null, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                    string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                    retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                    retorno.Mensagem = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
                    return retorno;
                }

                #endregion

                #region Gravar Envio e Retorno

                // The lot saver for events always overwrites xmlenvio with the signed XML and
                // looks for retEventoCTe instead of retCTe.
                this.GravarXMLEnviarLoteEvento(pTransacao, plog, pGrupo, pEmpresa, pUF, pTipoDocumento, pNumeroLote, xmlAssinaturaDigital.OuterXml, restRetorno);

                #endregion

                #region Processar Retorno

                // Only the lot and event records are passed. The processor's result carries no
                // Grupo, Empresa, UF or NumeroLote, unlike the lot send result.
                retorno = this.ProcessarRetornoEnviarLoteEvento(pTransacao, plog, pDocEleLote, pDocEventoReg, restRetorno);

                #endregion
            }
            catch (Exception ex)
            {
                plog.GravarLog(enuTipoLog.Error, this.ToString() + ".EnviarLoteEvento",
                    null, null, new int?(158), new int?(pGrupo), new int?(pEmpresa), null, null, null, new int?(pTipoDocumento), new long?(pNumeroLote), pUF,
                    null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                string message = ex.Message == null ? "" : ex.Message.ToString();
                string innerException = ex.InnerException == null ? "" : ex.InnerException.ToString();
                string stackTrace = ex.StackTrace == null ? "" : ex.StackTrace.ToString();

                retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                retorno.Mensagem = string.Format("Erro IxlaNorWS, Message: {0};\r\n InnerException: {1};\r\n StackTrace: {2}", message, innerException, stackTrace);
            }

            return retorno;
        }

        /// <summary>
        /// Upserts the xmldocumentoeletronicolote row for an event exchange with the same key as
        /// GravarXMLEnviarLote. It is called after an event send and from event synchronization for
        /// events other than cancellations. Exceptions are logged and swallowed.
        /// </summary>
        private void GravarXMLEnviarLoteEvento(Transacao pTransacao, LogIncluir plog, int pGrupo, int pEmpresa, string pUF, int pTipoDocumento, long pNumeroLote, string pEnvio, RestRetorno pRetornoWS)
        {
            try
            {
                if (pRetornoWS.situacao == SituacaoRetorno.Retorno_do_WebService)
                {
                    using (xmldocumentoeletronicoloteRepositorio repXmlDocEleLote = new xmldocumentoeletronicoloteRepositorio(pTransacao.getContext()))
                    {
                        var xmlDocumentoEletronicoLote = repXmlDocEleLote.Get(x => x.grupo == pGrupo && x.empresa == pEmpresa && x.uf == pUF && x.tipodocumento == pTipoDocumento && x.numerolote == pNumeroLote).FirstOrDefault();

                        bool inserir = false;

                        if (xmlDocumentoEletronicoLote == null)
                        {
                            inserir = true;

                            xmlDocumentoEletronicoLote = new xmldocumentoeletronicolote();
                            xmlDocumentoEletronicoLote.grupo = pGrupo;
                            xmlDocumentoEletronicoLote.empresa = pEmpresa;
                            xmlDocumentoEletronicoLote.uf = pUF;
                            xmlDocumentoEletronicoLote.tipodocumento = pTipoDocumento;
                            xmlDocumentoEletronicoLote.numerolote = pNumeroLote;
                            xmlDocumentoEletronicoLote.dtinc = System.DateTime.Now;
                        }

                        // Unlike the lot saver, xmlenvio is assigned even when pEnvio is null or
                        // empty, so the stored request always reflects this call.
                        xmlDocumentoEletronicoLote.xmlenvio = pEnvio;

                        Regex reg = new Regex(@"<retEventoCTe.*?</retEventoCTe>", RegexOptions.IgnoreCase);
                        Match match = reg.Match(pRetornoWS.responseValue);

                        // Only the first single-line retEventoCTe element is kept. Without one,
                        // the previous return text is kept.
                        if (match.Success)
                            xmlDocumentoEletronicoLote.xmlretornoprocessamento = match.Value;

                        if (inserir)
                        {
                            repXmlDocEleLote.Adicionar(xmlDocumentoEletronicoLote);
                        }
                        else
                        {
                            xmlDocumentoEletronicoLote.dtalt = System.DateTime.Now;
                            repXmlDocEleLote.Atualizar(xmlDocumentoEletronicoLote, "xmlenvio", "xmlretornoprocessamento", "dtalt");
                        }

                        repXmlDocEleLote.SaveAll();
                    }
                }
            }
            catch (Exception ex)
            { plog.GravarLog(enuTipoLog.Error, this.ToString() + ".GravarXMLEnviar", null, null, new int?(158), new int?(pGrupo), new int?(pEmpresa), null, null, null, new int?(pTipoDocumento), new long?(pNumeroLote), pUF, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null); }
        }

        /// <summary>
        /// Interprets a cancellation reply. It extracts retEventoCTe and passes its result code,
        /// reason, registration time and protocol to the return-processing function under the lot's
        /// keys. CodigoRetorno is true only when the function reports document situation 3. A null
        /// pRetornoWS leaves the result as constructed.
        /// </summary>
        private DrateVioVirtual2.RetornoDrateVioVirtual2Simples ProcessarRetornoCancelamentoDocumentoEletronico(Transacao pTransacao, LogIncluir plog, int pTipoDocumento, int pGrupo, int pEmpresa, int pFilial, int pUnidade, string pCnpjCpfCodigo, int pDiferenciadorNumero, int pSerie, int pNumeroSequencia, int pCodigoUsuario, string pJustificativa, documentoeletronicolote pDocEleLote, RestRetorno pRetornoWS)
        {
            DrateVioVirtual2.RetornoDrateVioVirtual2Simples retorno = new DrateVioVirtual2.RetornoDrateVioVirtual2Simples();

            try
            {
                if (pRetornoWS != null)
                {
                    if (pRetornoWS.situacao != SituacaoRetorno.Retorno_do_WebService)
                    {
                        retorno.CodigoRetorno = false;
                        retorno.DescricaoRetorno = string.Format("Erro IxlaNorWS, Message: {0}", pRetornoWS.descricaoRetorno);
                    }
                    else if (string.IsNullOrEmpty(pRetornoWS.responseValue))
                    {
                        retorno.CodigoRetorno = false;
                        retorno.DescricaoRetorno = "Processo Abortado! Não foi possível obter o retorno do WebService.";
                    }
                    else
                    {
                        Regex reg = new Regex(@"<retEventoCTe.*?</retEventoCTe>", RegexOptions.IgnoreCase);
                        Match match = reg.Match(pRetornoWS.responseValue);

                        if (!match.Success)
                        {
                            retorno.CodigoRetorno = false;
                            retorno.DescricaoRetorno = "Processo Abortado! Não foi possível obter o retorno do WebService.";
                        }
                        else
                        {
                            TRetEvento tRetEvento = TRetEvento.Deserialize(match.Value);

                            if (tRetEvento.infEvento == null)
                            {
                                retorno.CodigoRetorno = false;
                                retorno.DescricaoRetorno = "Processo Abortado! Não foi possível obter os dados de retorno do evento.";
                            }
                            else
                            {
                                DateTime? dhRegEvento = null;
                                long? nProt = null;

                                if (!string.IsNullOrEmpty(tRetEvento.infEvento.dhRegEvento))
                                    dhRegEvento = DateTime.Parse(tRetEvento.infEvento.dhRegEvento);

                                if (!string.IsNullOrEmpty(tRetEvento.infEvento.nProt))
                                    nProt = long.Parse(tRetEvento.infEvento.nProt);

                                using (fnc_documentoeletronicolote_processar_retornowsFuncao fnc = new fnc_documentoeletronicolote_processar_retornowsFuncao(pTransacao.getContext()))
                                {
                                    // int.Parse on cStat throws for a null or non-numeric value,
                                    // which lands in this method's catch. The two
                                    // protocol-specific arguments are null here, and only nProt is
                                    // passed on.
                                    var tmpFncDocEleLoteProReWS = fnc.Executar(pDocEleLote.grupo, pDocEleLote.empresa, pDocEleLote.uf, pDocEleLote.tipodocumento, pDocEleLote.numerolote, tRetEvento.infEvento.chCTe, int.Parse(tRetEvento.infEvento.cStat), tRetEvento.infEvento.xMotivo, dhRegEvento, null, null, nProt, null, null, null);

                                    if (tmpFncDocEleLoteProReWS.erro)
                                    {
                                        retorno.CodigoRetorno = false;
                                        retorno.DescricaoRetorno = tmpFncDocEleLoteProReWS.mensagem;
                                    }
                                    else
                                    {
                                        // A successful function call can still yield false. For
                                        // example, situacaodocumento 2 gives CodigoRetorno false
                                        // with the function's message as the description.
                                        retorno.CodigoRetorno = tmpFncDocEleLoteProReWS.situacaodocumento == 3;
                                        retorno.DescricaoRetorno = tmpFncDocEleLoteProReWS.mensagem;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                plog.GravarLog(enuTipoLog.Error, this.ToString() + ".ProcessarRetornoConsultarStatusServico",
                    null, null, new int?(pTipoDocumento), new int?(pGrupo), new int?(pEmpresa), new int?(pFilial), new int?(pUnidade), null, null, null, null,
                    null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                retorno.CodigoRetorno = false;
                retorno.DescricaoRetorno = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
            }

            return retorno;
        }

        /// <summary>
        /// Interprets a protocol lookup reply. It always returns the retConsSitCTe fragment in
        /// conteudoxml. For own documents it also feeds the protocol to the return-processing
        /// function, runs follow-up actions, and writes a lot or per-document return. It then
        /// synchronizes each event listed in the reply.
        /// </summary>
        private retConsultarDocumentoEletronico processarRetornoConsultarDocumentoEletronico(Transacao pTransacao, LogIncluir plog, int pTipoDocumento, int pGrupo, int pEmpresa, int pFilial, int pUnidade, bool pDocumentoEletronicoTerceiro, string pChaveAcessoDocumento, conhecimento pCon, documentoeletronicolote pDocEleLote, RestRetorno pRetornoWS)
        {
            retConsultarDocumentoEletronico retorno = new retConsultarDocumentoEletronico();

            try
            {
                if (pRetornoWS != null)
                {
                    if (pRetornoWS.situacao != SituacaoRetorno.Retorno_do_WebService)
                    {
                        retorno.erro = true;
                        retorno.mensagem = string.Format("Erro IxlaNorWS, Message: {0}", pRetornoWS.descricaoRetorno);
                    }
                    else if (string.IsNullOrEmpty(pRetornoWS.responseValue))
                    {
                        retorno.erro = true;
                        retorno.mensagem = "Processo Abortado! Não foi possível obter o retorno do WebService.";
                    }
                    else
                    {
                        // The whole first single-line retConsSitCTe element is kept. A reply
                        // without one sets erro and skips all database work.
                        Regex reg = new Regex(@"<retConsSitCTe.*?</retConsSitCTe>", RegexOptions.IgnoreCase);
                        Match match = reg.Match(pRetornoWS.responseValue);

                        if (!match.Success)
                        {
                            retorno.erro = true;
                            retorno.mensagem = "Processo Abortado! Não foi possível obter o retorno do WebService.";
                        }
                        else
                        {
                            retorno.erro = false;
                            retorno.mensagem = "Sucesso!";
                            // conteudoxml is filled for third-party documents as well, although
                            // nothing further is done for them.
                            retorno.conteudoxml = match.Value;

                            if (!pDocumentoEletronicoTerceiro)
                            {
                                // Deserialization happens only for own documents. A malformed
                                // fragment throws into this method's catch, which sets erro even
                                // though conteudoxml was already filled.
                                TRetConsSitCTe tRetConsSitCTe = TRetConsSitCTe.Deserialize(match.Value);

                                // int.Parse requires a numeric cStat. The consultation's own cStat
                                // and xMotivo are passed as the top-level status, and the
                                // protocol's values go in the detailed slots.
                                int cStatConsulta = int.Parse(tRetConsSitCTe.cStat);
                                string xMotivoConsulta = tRetConsSitCTe.xMotivo;

                                // Item can hold other element types. Only a TProtCTe leads to
                                // protocol processing, while events below are handled either way.
                                if (tRetConsSitCTe.Item is TProtCTe)
                                {
                                    TProtCTe protCTe = tRetConsSitCTe.Item as TProtCTe;

                                    if (protCTe != null && protCTe.infProt != null)
                                    {
                                        string chCTe = null;
                                        DateTime? dhRecbto = null;
                                        int? cStat = null;
                                        string xMotivo = null;
                                        long? nProt = null;
                                        string digVal = null;
                                        string procStatusXml = null;
                                        string xmlRetornoProcessamento = null;

                                        if (!string.IsNullOrEmpty(protCTe.infProt.dhRecbto))
                                            dhRecbto = System.Convert.ToDateTime(protCTe.infProt.dhRecbto, new CultureInfo("pt-BR"));

                                        if (!string.IsNullOrEmpty(protCTe.infProt.cStat))
                                            cStat = System.Convert.ToInt32(protCTe.infProt.cStat);

                                        xMotivo = protCTe.infProt.xMotivo;

                                        if (!string.IsNullOrEmpty(protCTe.infProt.nProt))
                                            nProt = System.Convert.ToInt64(protCTe.infProt.nProt);

                                        if (protCTe.infProt.digVal != null)
                                            digVal = System.Convert.ToBase64String(protCTe.infProt.digVal);

                                        chCTe = protCTe.infProt.chCTe;

                                        using (fnc_documentoeletronicolote_processar_retornowsFuncao fnc = new fnc_documentoeletronicolote_processar_retornowsFuncao(pTransacao.getContext()))
                                        {
                                            // Group and company come from the caller's arguments,
                                            // while the UF and lot number come from the lot found
                                            // by BuscarLoteDocumento.
                                            var tmpFncDocEleLoteProReWS = fnc.Executar(pGrupo, pEmpresa, pDocEleLote.uf, pTipoDocumento, pDocEleLote.numerolote, chCTe, cStatConsulta, xMotivoConsulta, dhRecbto, cStat, xMotivo, nProt, digVal, procStatusXml, xmlRetornoProcessamento);

                                            if (tmpFncDocEleLoteProReWS.erro)
                                            {
                                                retorno.erro = true;
                                                retorno.mensagem = tmpFncDocEleLoteProReWS.mensagem;
                                                // A function error returns at once, so neither the
                                                // stored returns nor the events listed in the reply
                                                // are processed.
                                                return retorno;
                                            }

                                            if (!string.IsNullOrEmpty(tmpFncDocEleLoteProReWS.jsdocumentos))
                                            {
                                                var lst = new JavaScriptSerializer().Deserialize<List<fnc_documentoeletronicolote_processar_retornowsdoc>>(tmpFncDocEleLoteProReWS.jsdocumentos);

                                                if (lst.Count > 0)
                                                {
                                                    foreach (var item in lst)
                                                    {
                                                        // Same follow-up rule as the lot send: only
                                                        // situation 3 rows run the action, and a failure is
                                                        // only logged.
                                                        if (item.situacao == 3) // Autorizado o uso do CT-e
                                                        {
                                                            using (fnc_documentoeletronicolote_documento_processar_acaoFuncao fncAcAd = new fnc_documentoeletronicolote_documento_processar_acaoFuncao(pTransacao.getContext()))
                                                            {
                                                                var resAcAd = fncAcAd.Executar(item.tipodocumento, item.grupo, item.empresa, item.filial, item.unidade, item.diferenciadornumero, item.serie, item.numero, pDocEleLote.uf, pDocEleLote.numerolote, chCTe);

                                                                if (resAcAd.erro)
                                                                {
                                                                    plog.GravarLog(enuTipoLog.Warning, this.ToString() + ".ProcessarRetornoEnviarLoteDocumentoEletronicoLote.AcaoAdicional", resAcAd.mensagem, null, new int?(item.tipodocumento), new int?(item.grupo), new int?(item.empresa), new int?(item.filial), new int?(item.unidade), new int?(item.diferenciadornumero), new int?(item.serie), new long?(item.numero), null, null);
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }

                                        // A retCTe is assembled from the consultation and its
                                        // protocol, so that the savers, which only store a retCTe
                                        // fragment, can be reused for data that did not come from
                                        // a lot send.
                                        TRetCTe tRetCTe = new TRetCTe();
                                        tRetCTe.versao = tRetConsSitCTe.versao;
                                        tRetCTe.tpAmb = tRetConsSitCTe.tpAmb;
                                        tRetCTe.cUF = tRetConsSitCTe.cUF;
                                        tRetCTe.verAplic = protCTe.infProt.verAplic;
                                        tRetCTe.cStat = protCTe.infProt.cStat;
                                        tRetCTe.xMotivo = protCTe.infProt.xMotivo;
                                        tRetCTe.protCTe = new TProtCTe();
                                        tRetCTe.protCTe.versao = protCTe.versao;
                                        tRetCTe.protCTe.infProt.Id = protCTe.infProt.Id;
                                        tRetCTe.protCTe.infProt.tpAmb = protCTe.infProt.tpAmb;
                                        tRetCTe.protCTe.infProt.verAplic = protCTe.infProt.verAplic;
                                        tRetCTe.protCTe.infProt.chCTe = protCTe.infProt.chCTe;
                                        tRetCTe.protCTe.infProt.dhRecbto = protCTe.infProt.dhRecbto;
                                        tRetCTe.protCTe.infProt.nProt = protCTe.infProt.nProt;
                                        tRetCTe.protCTe.infProt.digVal = protCTe.infProt.digVal;
                                        tRetCTe.protCTe.infProt.cStat = protCTe.infProt.cStat;
                                        tRetCTe.protCTe.infProt.xMotivo = protCTe.infProt.xMotivo;

                                        xmldocumentoeletronicolote xmlDocumentoEletronicoLote = null;

                                        using (xmldocumentoeletronicoloteRepositorio repXmlDocEleLote = new xmldocumentoeletronicoloteRepositorio(pTransacao.getContext()))
                                            xmlDocumentoEletronicoLote = repXmlDocEleLote.Get(x => x.grupo == pDocEleLote.grupo && x.empresa == pDocEleLote.empresa && x.uf == pDocEleLote.uf && x.numerolote == pDocEleLote.numerolote && x.tipodocumento == pDocEleLote.tipodocumento).FirstOrDefault();

                                        // With no stored lot return, one is created from the
                                        // rebuilt retCTe. pEnvio is null, so xmlenvio on an
                                        // existing row would stay untouched.
                                        if (xmlDocumentoEletronicoLote == null)
                                        {
                                            RestRetorno restRetorno = new RestRetorno();
                                            restRetorno.situacao = SituacaoRetorno.Retorno_do_WebService;
                                            restRetorno.descricaoRetorno = null;
                                            // The serialized retCTe has its default namespaces
                                            // removed before it goes into responseValue, and that
                                            // text is what the saver's pattern must match.
                                            restRetorno.responseValue = Repositorio.Util.Helpers.Xml.RemoveDefaultNamespaces(tRetCTe.Serialize());

                                            this.GravarXMLEnviarLote(pTransacao, plog, pDocEleLote.grupo, pDocEleLote.empresa, pDocEleLote.uf, pDocEleLote.tipodocumento, pDocEleLote.numerolote, null, restRetorno);
                                        }
                                        else
                                        {
                                            // Reads the cStat inside infProt from the stored
                                            // return, read as empty when none was stored. The lookup
                                            // is lazy and single-line, so it takes the first infProt
                                            // in the text.
                                            Regex regCStat = new Regex(@"<infProt.*?<cStat>(?<cStat>.*?)</cStat>.*?</infProt>", RegexOptions.IgnoreCase);
                                            Group grupoCStat = regCStat.Match(xmlDocumentoEletronicoLote.xmlretornoprocessamento ?? "").Groups["cStat"];

                                            // For example, a stored cStat of 999 leads to a
                                            // per-document save, while a stored "1200" skips it. A
                                            // stored return with no infProt and cStat on one line
                                            // makes Success false, and nothing is written.
                                            if (grupoCStat.Success && (string.IsNullOrEmpty(grupoCStat.Value) || grupoCStat.Value != "1200"))
                                            {
                                                RestRetorno restRetorno = new RestRetorno();
                                                restRetorno.situacao = SituacaoRetorno.Retorno_do_WebService;
                                                restRetorno.descricaoRetorno = null;
                                                restRetorno.responseValue = Repositorio.Util.Helpers.Xml.RemoveDefaultNamespaces(tRetCTe.Serialize());

                                                documentoeletronicolote_documento docEleLoteDoc = null;

                                                // The lot's document row is found by access key
                                                // within the lot. If none matches, nothing is saved.
                                                using (documentoeletronicolote_documentoRepositorio repDocEleLoteDoc = new documentoeletronicolote_documentoRepositorio(pTransacao.getContext()))
                                                    docEleLoteDoc = repDocEleLoteDoc.Get(x => x.grupo == pDocEleLote.grupo && x.empresa == pDocEleLote.empresa && x.uf == pDocEleLote.uf && x.tipodocumento == pDocEleLote.tipodocumento && x.numerolote == pDocEleLote.numerolote && x.chaveacesso == protCTe.infProt.chCTe).FirstOrDefault();

                                                if (docEleLoteDoc != null)
                                                    this.GravarXMLEnviarLoteDocumento(pTransacao, plog, docEleLoteDoc, restRetorno);
                                            }
                                        }
                                    }
                                }

                                // Every event in the reply is synchronized, whether or not a
                                // protocol was present. Each call catches its own exceptions, so
                                // one failing event does not stop the others.
                                if (tRetConsSitCTe.procEventoCTe != null)
                                {
                                    foreach (TRetConsSitCTeProcEventoCTe procEventoCTe in tRetConsSitCTe.procEventoCTe)
                                        this.SincronizarEvento(pTransacao, plog, pTipoDocumento, pGrupo, pEmpresa, pFilial, pUnidade, pDocumentoEletronicoTerceiro, pChaveAcessoDocumento, pCon, pDocEleLote, procEventoCTe);
                                }
                            }
                        }
                    }
                }

                // On success this replaces "Sucesso!" with the lot message. Error messages set
                // above are kept.
                if (!retorno.erro)
                    retorno.mensagem = "Lote Processado com Sucesso";
            }
            catch (Exception ex)
            {
                plog.GravarLog(enuTipoLog.Error, this.ToString() + ".ProcessarRetornoConsultarStatusServico",
                    null, null, new int?(pTipoDocumento), new int?(pGrupo), new int?(pEmpresa), new int?(pFilial), new int?(pUnidade), null, null, null, null,
                    null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                retorno.erro = true;
                retorno.mensagem = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
            }

            return retorno;
        }

        /// <summary>
        /// Copies one event listed in a lookup reply into local tables. It registers the event if
        /// needed, finds its lot, runs the return-processing function for cancellations, and stores
        /// the exchange through the cancellation or event saver. pCon must be non-null, which holds
        /// because only own documents reach this method. Exceptions are logged and swallowed.
        /// </summary>
        private void SincronizarEvento(Transacao pTransacao, LogIncluir plog, int pTipoDocumento, int pGrupo, int pEmpresa, int pFilial, int pUnidade, bool pDocumentoEletronicoTerceiro, string pChaveAcessoDocumento, conhecimento pCon, documentoeletronicolote pDocEleLote, TRetConsSitCTeProcEventoCTe pEvento)
        {
            try
            {
                // Both the event XML (Any) and its return (Any2) are needed. A missing one ends
                // the method silently.
                if (string.IsNullOrEmpty(pEvento.Any.OuterXml))
                    return;

                if (string.IsNullOrEmpty(pEvento.Any2.OuterXml))
                    return;

                // The Signature element is removed from the event text before deserialization. The
                // pattern is lazy and runs without Singleline, so it only removes a signature
                // written on a single line.
                TEvento tEvento = TEvento.Deserialize(Regex.Replace(pEvento.Any.OuterXml, "<Signature .*?>.*?</Signature>", ""));
                TRetEvento tRetEvento = TRetEvento.Deserialize(pEvento.Any2.OuterXml);

                if (tRetEvento == null)
                    return;

                TEventoInfEvento infEvento = tEvento.infEvento;
                TRetEventoInfEvento infRetEvento = tRetEvento.infEvento;

                // nSeqEvento must be numeric, or int.Parse throws into the catch. The sequence is
                // part of the lookup key below.
                int nSequenciaEvento = int.Parse(infEvento.nSeqEvento);
                string justificativa = infRetEvento.xEvento;
                DateTime? dhRegEvento = null;

                // If the return carries no dhRegEvento, the current time is used as the
                // registration time.
                if (!string.IsNullOrEmpty(infRetEvento.dhRegEvento))
                    dhRegEvento = DateTime.Parse(infRetEvento.dhRegEvento);
                else
                    dhRegEvento = DateTime.Now;

                // Events without detEvento content are skipped entirely, without registration or
                // storage.
                if (infEvento.detEvento.Any != null)
                {
                    string xmlDetEvento = infEvento.detEvento.Any.OuterXml;
                    // tpEvento is converted to text and mapped by value to
                    // TipoEventoDocumentoEletronico. The mapped type then selects both the
                    // justification source and the saver.
                    TipoEventoDocumentoEletronico tipoEvento = DrateVio.Virtual.OpenAccess.EnumHelper.EnumValueOf<TipoEventoDocumentoEletronico>(infEvento.tpEvento.ToString());

                    // For cancellations the justification is the xJust from the event detail. For
                    // other types it stays the return's xEvento.
                    if (tipoEvento == TipoEventoDocumentoEletronico.Cancelamento)
                        justificativa = evCancCTe.Deserialize(xmlDetEvento).xJust;

                    documentoeletronicoeventoregistrado docEventoReg = null;

                    // The registered event is matched on the conhecimento's identity, the event
                    // type and the sequence number, so an event synchronized earlier is found
                    // again and not inserted twice.
                    using (documentoeletronicoeventoregistradoRepositorio repDocEventoReg = new documentoeletronicoeventoregistradoRepositorio(pTransacao.getContext()))
                        docEventoReg = repDocEventoReg.Get(x => x.tipodocumento == 6 && x.grupodocumento == pCon.grupo && x.empresadocumento == pCon.empresa && x.filialdocumento == pCon.filial && x.unidadedocumento == pCon.unidade && x.diferenciadornumerodocumento == pCon.diferenciadornumero && x.seriedocumento == pCon.serie && x.numerosequenciadocumento == pCon.numero && x.documentoeletronicoevento == (int)tipoEvento && x.sequenciaevento == nSequenciaEvento).FirstOrDefault();

                    long? sequenciaEvento = null;

                    if (docEventoReg == null)
                    {
                        using (fnc_documentoeletronicoeventoregistrado_processarFuncao fnc = new fnc_documentoeletronicoeventoregistrado_processarFuncao(pTransacao.getContext()))
                        {
                            envFncDocEleEventoRegCamposAdicionais camposAdicionais = new envFncDocEleEventoRegCamposAdicionais();
                            // nProt is parsed unconditionally here, so a return without a protocol
                            // throws and the whole event is skipped through the catch.
                            camposAdicionais.numeroprotocolo = long.Parse(infRetEvento.nProt);
                            camposAdicionais.descricaostatusresposta = infRetEvento.xMotivo;

                            // The environment is mapped from the event: TAmb.Item1 becomes 1,
                            // anything else 2. The registration time, sequence and event Id are
                            // passed so the new record mirrors the remote event.
                            var fncDocEventoReg = fnc.Executar("I", 6, pCon.grupo, pCon.empresa, pCon.filial, pCon.unidade, pCon.diferenciadornumero, pCon.serie, pCon.numero, null, 2, 1, (int)tipoEvento, justificativa, 3, infEvento.tpAmb == TAmb.Item1 ? 1 : 2, dhRegEvento, nSequenciaEvento, infEvento.Id, camposAdicionais);

                            // A registration error is only logged. The method continues with
                            // whatever sequencia the function returned and stops below if it is
                            // null.
                            if (fncDocEventoReg.erro)
                                plog.GravarLog(enuTipoLog.Warning, this.ToString() + ".SincronizarEvento", null, fncDocEventoReg.mensagem, new int?(6), new int?(pCon.grupo), new int?(pCon.empresa), new int?(pCon.filial), new int?(pCon.unidade), new int?(pCon.diferenciadornumero), new int?(pCon.serie), new long?(pCon.numero), null, null, pChaveAcessoDocumento);

                            sequenciaEvento = fncDocEventoReg.sequencia;
                        }
                    }
                    else
                        sequenciaEvento = docEventoReg.sequencia;

                    if (sequenciaEvento.HasValue)
                    {
                        documentoeletronicolote docEleLoteEvento = null;

                        using (documentoeletronicoloteRepositorio repDocEleLote = new documentoeletronicoloteRepositorio(pTransacao.getContext()))
                            docEleLoteEvento = repDocEleLote.BuscarLoteEvento(sequenciaEvento.Value);

                        // Without a lot for the event, nothing is stored and the return-processing
                        // function is not called.
                        if (docEleLoteEvento != null)
                        {
                            if (tipoEvento == TipoEventoDocumentoEletronico.Cancelamento)
                            {
                                using (fnc_documentoeletronicolote_processar_retornowsFuncao fnc = new fnc_documentoeletronicolote_processar_retornowsFuncao(pTransacao.getContext()))
                                {
                                    // Only cancellations update the document through the
                                    // return-processing function. Other event types are stored but
                                    // do not change document state here.
                                    var tmpFncDocEleLoteProReWS = fnc.Executar(docEleLoteEvento.grupo, docEleLoteEvento.empresa, docEleLoteEvento.uf, docEleLoteEvento.tipodocumento, docEleLoteEvento.numerolote, infRetEvento.chCTe, int.Parse(infRetEvento.cStat), infRetEvento.xMotivo, dhRegEvento, null, null, long.Parse(infRetEvento.nProt), null, null, null);

                                    if (tmpFncDocEleLoteProReWS.erro)
                                        plog.GravarLog(enuTipoLog.Warning, this.ToString() + ".SincronizarEvento", null, tmpFncDocEleLoteProReWS.mensagem, new int?(6), new int?(pCon.grupo), new int?(pCon.empresa), new int?(pCon.filial), new int?(pCon.unidade), new int?(pCon.diferenciadornumero), new int?(pCon.serie), new long?(pCon.numero), null, null, pChaveAcessoDocumento);
                                }
                            }

                            // A synthetic service return is built from the event's return XML, so
                            // the savers' checks on situacao and on the retEventoCTe pattern apply
                            // to it like a live reply.
                            RestRetorno restRetorno = new RestRetorno();
                            restRetorno.situacao = SituacaoRetorno.Retorno_do_WebService;
                            restRetorno.descricaoRetorno = pEvento.Any2.OuterXml;
                            restRetorno.responseValue = pEvento.Any2.OuterXml;

                            // Cancellations go to the cancellation table, and all other events to
                            // the lot table. Both receive the event XML as the stored request.
                            if (tipoEvento == TipoEventoDocumentoEletronico.Cancelamento)
                                this.GravarXMLCancelar(pTransacao, plog, docEleLoteEvento.grupo, docEleLoteEvento.empresa, docEleLoteEvento.uf, docEleLoteEvento.tipodocumento, docEleLoteEvento.numerolote, sequenciaEvento.Value, pEvento.Any.OuterXml, restRetorno);
                            else
                                this.GravarXMLEnviarLoteEvento(pTransacao, plog, docEleLoteEvento.grupo, docEleLoteEvento.empresa, docEleLoteEvento.uf, docEleLoteEvento.tipodocumento, docEleLoteEvento.numerolote, pEvento.Any.OuterXml, restRetorno);
                        }
                    }
                }
            }
            catch (Exception ex)
            { plog.GravarLog(enuTipoLog.Error, this.ToString() + ".SincronizarEvento", null, null, new int?(6), new int?(pCon.grupo), new int?(pCon.empresa), new int?(pCon.filial), new int?(pCon.unidade), new int?(pCon.diferenciadornumero), new int?(pCon.serie), new long?(pCon.numero), null, null, pChaveAcessoDocumento, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null); }
        }

        /// <summary>
        /// Interprets an event reply. It passes retEventoCTe's code, reason, time and protocol to
        /// the return-processing function under the lot's keys. It reports Item1 only when the
        /// function returns document situation 3, and Item2 otherwise. A null pRetornoWS leaves the
        /// result as constructed.
        /// </summary>
        private DrateVioVirtual2.RetornoDrateVioVirtual2 ProcessarRetornoEnviarLoteEvento(Transacao pTransacao, LogIncluir plog, documentoeletronicolote pDocEleLote, documentoeletronicoeventoregistrado pDocEventoReg, RestRetorno pRetornoWS)
        {
            DrateVioVirtual2.RetornoDrateVioVirtual2 retorno = new DrateVioVirtual2.RetornoDrateVioVirtual2();

            try
            {
                if (pRetornoWS != null)
                {
                    if (pRetornoWS.situacao != SituacaoRetorno.Retorno_do_WebService)
                    {
                        retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                        retorno.Mensagem = string.Format("Erro IxlaNorWS, Message: {0}", pRetornoWS.descricaoRetorno);
                    }
                    else if (string.IsNullOrEmpty(pRetornoWS.responseValue))
                    {
                        retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                        retorno.Mensagem = "Processo Abortado! Não foi possível obter o retorno do WebService.";
                    }
                    else
                    {
                        Regex reg = new Regex(@"<retEventoCTe.*?</retEventoCTe>", RegexOptions.IgnoreCase);
                        Match match = reg.Match(pRetornoWS.responseValue);

                        if (!match.Success)
                        {
                            retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                            retorno.Mensagem = "Processo Abortado! Não foi possível obter o retorno do WebService.";
                        }
                        else
                        {
                            TRetEvento tRetEvento = TRetEvento.Deserialize(match.Value);

                            if (tRetEvento.infEvento == null)
                            {
                                retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                                retorno.Mensagem = "Processo Abortado! Não foi possível obter os dados de retorno do evento.";
                            }
                            else
                            {
                                DateTime? dhRegEvento = null;
                                long? nProt = null;

                                if (!string.IsNullOrEmpty(tRetEvento.infEvento.dhRegEvento))
                                    dhRegEvento = DateTime.Parse(tRetEvento.infEvento.dhRegEvento);

                                if (!string.IsNullOrEmpty(tRetEvento.infEvento.nProt))
                                    nProt = long.Parse(tRetEvento.infEvento.nProt);

                                using (fnc_documentoeletronicolote_processar_retornowsFuncao fnc = new fnc_documentoeletronicolote_processar_retornowsFuncao(pTransacao.getContext()))
                                {
                                    // int.Parse on cStat throws for a null or non-numeric value,
                                    // and this method's catch turns that into Item2.
                                    var tmpFncDocEleLoteProReWS = fnc.Executar(pDocEleLote.grupo, pDocEleLote.empresa, pDocEleLote.uf, pDocEleLote.tipodocumento, pDocEleLote.numerolote, tRetEvento.infEvento.chCTe, int.Parse(tRetEvento.infEvento.cStat), tRetEvento.infEvento.xMotivo, dhRegEvento, null, null, nProt, null, null, null);

                                    if (tmpFncDocEleLoteProReWS.erro)
                                    {
                                        retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                                        retorno.Mensagem = tmpFncDocEleLoteProReWS.mensagem;
                                    }
                                    else
                                    {
                                        // A successful function call still gives Item2 unless
                                        // situacaodocumento is 3. For example, situation 2 yields
                                        // Item2 carrying the function's message.
                                        if (tmpFncDocEleLoteProReWS.situacaodocumento == 3)
                                            retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item1;
                                        else
                                            retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;

                                        retorno.Mensagem = tmpFncDocEleLoteProReWS.mensagem;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This log entry carries no identifiers, since only the lot and event records are
                // available here.
                plog.GravarLog(enuTipoLog.Error, this.ToString() + ".ProcessarRetornoEnviarLoteEvento",
                    null, null, null, null, null, null, null, null, null, null, null,
                    null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                retorno.SituacaoProcessamento = DrateVioVirtual2.SituacaoProcessamento.Item2;
                retorno.Mensagem = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
            }

            return retorno;
        }

        /// <summary>
        /// Checks whether the remote service is available for the emitter UF, or for a virtual
        /// contingency service when pServicoVirtualContingencia names one. It sends an unsigned
        /// status request and returns CodigoRetorno true only for the accepted cStat values.
        /// </summary>
        public DrateVioVirtual2.RetornoDrateVioVirtual2Simples ConsultarStatusServico(Transacao pTransacao, LogIncluir plog, int pTipoDocumento, int pGrupo, int pEmpresa, int pFilial, int pUnidade, string pServicoVirtualContingencia, fnc_documentoeletronicoversaolayout_retornar pDocumentoEletronico)
        {
            DrateVioVirtual2.RetornoDrateVioVirtual2Simples retorno = new DrateVioVirtual2.RetornoDrateVioVirtual2Simples();

            try
            {
                #region Localizar Configurações

                string enderecoWebService = null;

                try
                {
                    if (string.IsNullOrEmpty(pDocumentoEletronico.numeroserialcertificadodigital))
                    {
                        retorno.CodigoRetorno = false;
                        retorno.DescricaoRetorno = "Processo Abortado! Certificado digital não defino nas configurações da empresa.";
                        return retorno;
                    }

                    bool contingencia = true;

                    // Contingency is on unless the code is null, empty or "00". For example, "00"
                    // queries the UF's own endpoint, while any other code queries the virtual
                    // service table.
                    if (string.IsNullOrEmpty(pServicoVirtualContingencia) || pServicoVirtualContingencia == "00")
                        contingencia = false;

                    // The modality is the literal 2, so the contingency modality check in
                    // LocalizarUrlWSSefaz always passes on this path.
                    var localizarUrlWSSefaz = this.LocalizarUrlWSSefaz(pTransacao, contingencia, 2, pServicoVirtualContingencia, pDocumentoEletronico.ambienteemissao.Value, pTipoDocumento, pDocumentoEletronico.versaolayout, pDocumentoEletronico.paisemissor, pDocumentoEletronico.ufemissor, ServicoDocumentoEletronico.StatusServicoCTe, null);

                    if (localizarUrlWSSefaz.erro)
                    {
                        retorno.CodigoRetorno = false;
                        retorno.DescricaoRetorno = localizarUrlWSSefaz.mensagem;
                        return retorno;
                    }

                    enderecoWebService = localizarUrlWSSefaz.urlwebservice;
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".ConsultarStatusServico.CarregarConfigurações", null, null, new int?(pTipoDocumento), new int?(pGrupo), new int?(pEmpresa), new int?(pFilial), new int?(pUnidade), null, null, null, pDocumentoEletronico.ufemissor, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                    string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                    retorno.CodigoRetorno = false;
                    retorno.DescricaoRetorno = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
                    return retorno;
                }

                #endregion

                #region Gerar Envio

                XmlConsultarStatusServico xml = new XmlConsultarStatusServico(pDocumentoEletronico.ufemissor);
                System.Xml.XmlDocument xmlEnvio = null;

                try
                {
                    // The status request needs the environment, the emitter UF with its IBGE code,
                    // and the layout version. It does not depend on any document.
                    xmlEnvio = xml.GerarConsultaStatusServico(pDocumentoEletronico.ambienteemissao.Value, pDocumentoEletronico.ufemissor, pDocumentoEletronico.codigoibgeufemissor, pDocumentoEletronico.versaolayout);
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".ConsultarStatusServico.GerarEnvio", null, null, new int?(pTipoDocumento), new int?(pGrupo), new int?(pEmpresa), new int?(pFilial), new int?(pUnidade), null, null, null, pDocumentoEletronico.ufemissor, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                    string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                    retorno.CodigoRetorno = false;
                    retorno.DescricaoRetorno = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
                    return retorno;
                }

                #endregion

                #region Transmissão do Envio

                RestRetorno restRetorno = null;

                try
                {
                    var certificado = CertificadoDigital.GetCertificado(pDocumentoEletronico.numeroserialcertificadodigital);

                    var restCliente = new RestCliente(enderecoWebService, HttpVerb.POST, xml.ContentType, certificado, false);
                    restCliente.postDados = string.Format(xml.EnvelopeSoapWS, xmlEnvio.OuterXml.Replace("<?xml version=\"1.0\" encoding=\"utf-8\"?>", ""));

                    restRetorno = restCliente.MakeRequest(TipoClient.HttpClient, true, SecurityProtocolType.Tls12);
                }
                catch (Exception ex)
                {
                    plog.GravarLog(enuTipoLog.Error, this.ToString() + ".ConsultarStatusServico.Transmitir", null, null, new int?(pTipoDocumento), new int?(pGrupo), new int?(pEmpresa), new int?(pFilial), new int?(pUnidade), null, null, null, pDocumentoEletronico.ufemissor, null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                    string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                    retorno.CodigoRetorno = false;
                    retorno.DescricaoRetorno = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
                    return retorno;
                }

                #endregion

                #region Processar Retorno

                // The contingency code goes to the processor unchanged, so "00" reaches it as a
                // non-empty value.
                retorno = this.ProcessarRetornoConsultarStatusServico(pTransacao, plog, pTipoDocumento, pGrupo, pEmpresa, pFilial, pUnidade, pServicoVirtualContingencia, restRetorno);

                #endregion
            }
            catch (Exception ex)
            {
                plog.GravarLog(enuTipoLog.Error, this.ToString() + ".ConsultarStatusServico", ex, true, this.EventoWindowsLog, this.EventoWindowsFonte);

                string message = ex.Message == null ? "" : ex.Message.ToString();
                string innerException = ex.InnerException == null ? "" : ex.InnerException.ToString();
                string stackTrace = ex.StackTrace == null ? "" : ex.StackTrace.ToString();

                retorno.CodigoRetorno = false;
                retorno.DescricaoRetorno = string.Format("Erro IxlaNorWS, Message: {0};\r\n InnerException: {1};\r\n StackTrace: {2}", message, innerException, stackTrace);
            }

            return retorno;
        }

        /// <summary>
        /// Reads the first cStat and the xMotivo that follows it, and decides availability from
        /// cStat. A reply without that pair leaves the result as constructed. A null pRetornoWS
        /// does the same.
        /// </summary>
        private DrateVioVirtual2.RetornoDrateVioVirtual2Simples ProcessarRetornoConsultarStatusServico(Transacao pTransacao, LogIncluir plog, int pTipoDocumento, int pGrupo, int pEmpresa, int pFilial, int pUnidade, string pServicoVirtualContingencia, RestRetorno pRetornoWS)
        {
            DrateVioVirtual2.RetornoDrateVioVirtual2Simples retorno = new DrateVioVirtual2.RetornoDrateVioVirtual2Simples();

            try
            {
                if (pRetornoWS != null)
                {
                    if (pRetornoWS.situacao != SituacaoRetorno.Retorno_do_WebService)
                    {
                        retorno.CodigoRetorno = false;
                        retorno.DescricaoRetorno = string.Format("Erro IxlaNorWS, Message: {0}", pRetornoWS.descricaoRetorno);
                    }
                    else if (string.IsNullOrEmpty(pRetornoWS.responseValue))
                    {
                        retorno.CodigoRetorno = false;
                        retorno.DescricaoRetorno = "Processo Abortado! Não foi possível obter o retorno do WebService.";
                    }
                    else
                    {
                        // cStat must be exactly three digits, and xMotivo must follow it on the
                        // same line, because the lazy '.*?' does not cross line breaks without
                        // Singleline.
                        Match match = Regex.Match(pRetornoWS.responseValue, @"<cStat>(?<cStat>\d{3})</cStat>.*?<xMotivo>(?<xMotivo>.*?)</xMotivo>", RegexOptions.IgnoreCase);

                        if (match.Success)
                        {
                            // With no contingency code only "107" counts. With a code, "107" or
                            // "113" count. For example, code "00" and cStat "113" give true, while
                            // no code and cStat "113" give false.
                            if (string.IsNullOrEmpty(pServicoVirtualContingencia))
                                retorno.CodigoRetorno = match.Groups["cStat"].Value == "107";
                            else if (match.Groups["cStat"].Value == "107" || match.Groups["cStat"].Value == "113")
                                retorno.CodigoRetorno = true;
                            else
                                retorno.CodigoRetorno = false;

                            // xMotivo is returned whether the status was accepted or not, so the
                            // caller always gets the service's reason text.
                            retorno.DescricaoRetorno = match.Groups["xMotivo"].Value;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                plog.GravarLog(enuTipoLog.Error, this.ToString() + ".ProcessarRetornoConsultarStatusServico",
                    null, null, new int?(pTipoDocumento), new int?(pGrupo), new int?(pEmpresa), new int?(pFilial), new int?(pUnidade), null, null, null, null,
                    null, null, null, ex, this.EventoWindowsLog, this.EventoWindowsFonte, null);

                string retExceptionMessage = ex.Message == null ? "" : ex.Message.ToString();

                retorno.CodigoRetorno = false;
                retorno.DescricaoRetorno = string.Format("Erro IxlaNorWS, Message: {0}", retExceptionMessage);
            }

            return retorno;
        }
    }
}
