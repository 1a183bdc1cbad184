/*
 * Fetches the processing result of an electronic-document batch from a SOAP service and acts on
 * it. The batch's company configuration is loaded first when the caller does not pass one. The
 * service is asked for the batch result, and every stored document row of the batch is then logged
 * by its status. Rows of tipodocumento 6 in the non-error status trigger an insurance endorsement
 * through the Averbacao helper. Once the try block is entered, a finally block always disposes the
 * service client and records the attempt.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Remoting.Contexts;
using Repositorio.Services.Maintenance.Enums;
using static Repositorio.Services.Maintenance.Functions;
using System.Management;
using Repositorio.DAL.Contexto;
using Repositorio.Entidades;
using Repositorio.Services.WS.Drateviovirtual2;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Repositorio.Services.Averbacao;
using Repositorio.DAL.Repositorios;

namespace Repositorio.Services.ProcessamentoDocumentoEletronico
{
    public partial class ProcessamentoDocumentoEletronico
    {
        #region METODOS

        #region Processar Lote

        /// <summary>
        /// Returns nothing and reports every outcome through plog. It stops early in two cases:
        /// when no configuration exists, and when a receipt number is needed but missing. A failure
        /// of the service call, a repository or the endorsement ends the whole batch, so later rows
        /// are not visited. bSleep is never read in this body.
        /// </summary>
        private void processarRetornoEnvioLote(Entidades.Repositorios.documentoeletronicolote docEleLote, Entidades.Repositorios.empresa_configuracao empresa_configuracao, Transacao pTransacao, Repositorio.Services.Maintenance.LogIncluir plog, bool bSleep = true)
        {
            #region Valida empresa_configuracao
            // The configuration is looked up only when the caller passed null. It is keyed by the
            // batch's grupo and empresa, and the repository shares the transaction's context.
            if (empresa_configuracao == null)
            {
                using (var empresa_configuracaoRepositorio = new Repositorio.DAL.Repositorios.empresa_configuracaoRepositorio(pTransacao.getContext()))
                {
                    empresa_configuracao = empresa_configuracaoRepositorio.Find(docEleLote.grupo, docEleLote.empresa);
                    
                }
            }

            // When the configuration is still null, the method logs and returns before the service
            // client exists and before the try block. On this path no attempt is registered
            // through RegistraQtdDeTentativas.
            if (empresa_configuracao == null)
            {
                string mensagemErroWS = string.Format("Grupo: {0}, Empresa: {1} não possui configuração definida.", docEleLote.grupo, docEleLote.empresa);
                plog.GravarLog(enuTipoLog.Error, this.ToString() + ".processarLote", mensagemErroWS, null, null, null, null, null, null, null, null, null);
                
                return;
            }
            #endregion

            // The endpoint is the class-level base URL plus a fixed path. The timeout is in
            // milliseconds, so 600000 allows ten minutes per call.
            var WSDrateVioVirtual2 = new DrateVioVirtual2();
            WSDrateVioVirtual2.Url = cUrlWebService + "DrateVio/EDIWS/DrateVioVirtual2.asmx";
            WSDrateVioVirtual2.Timeout = 600000;

            // Built before the try, from the same base URL and the system parameters. It is used
            // only for tipodocumento 6 rows in the loop.
            var Av = new Averbacao.Averbacao(cUrlWebService, ParametroSistema.MinutosInclusao, ParametroSistema.DiaAnteriorProcessarDocumento);

            #region Obter retorno do Lote
            try
            {
                #region Processamento do Lote
                // The remote result query is skipped in exactly one case: tipodocumento 6 with
                // versaolayout equal to the string "4.00". The match is exact, so type 6 with
                // "4.0" or "3.00" still queries the service. In every case the loop below runs
                // over the stored rows.
                bool versaolayouts = true;
                if (docEleLote.tipodocumento == 6 && docEleLote.versaolayout == "4.00")
                {
                    versaolayouts = false;
                }


                if (versaolayouts == true)
                {
                    // The receipt number is required because the query below reads
                    // numeroreciboentrega.Value. A missing receipt logs the error and returns; the
                    // finally block registers the attempt.
                    if (docEleLote.numeroreciboentrega == null)
                    {
                        string s = "Não é possível consultar o retorno do Lote, número do recibo não informado.";
                        plog.GravarLog(enuTipoLog.Error, this.ToString() + ".processarRetornoEnvioLote", s, null, 158, docEleLote.grupo, docEleLote.empresa, docEleLote.filial, docEleLote.unidade, null, docEleLote.tipodocumento, docEleLote.numerolote, docEleLote.uf);
                        plog.GravarLogDocumentoAutomatico((int)Maintenance.Enums.enuTipoLog.Info, ParametroSistema.CodigoServico, 0, Maintenance.Enums.enuRotinaEmissaoAutomatica.PROCESSAR_DOCUMENTO_ELETRONICO, this.ToString() + ".processarRetornoEnvioLote", s, docEleLote.usuario.Value, 158, docEleLote.grupo, docEleLote.empresa, docEleLote.filial, docEleLote.unidade, docEleLote.tipodocumento, null, docEleLote.numerolote, docEleLote.uf);

                        return;
                    }

                    // The result object's Mensagem is the only field this method reads from the
                    // reply.
                    RetornoDrateVioVirtual2 retornoRecepcaoDocumentoEletronicoLote = null;            
                    // The access key comes from the configuration and the batch keys from
                    // docEleLote. Calling .Value on the receipt relies on the null check just
                    // above.
                    retornoRecepcaoDocumentoEletronicoLote = WSDrateVioVirtual2.RetornoRecepcaoDocumentoEletronicoLote(empresa_configuracao.chaveacessowebservicedocumentoeletronico, docEleLote.tipodocumento, docEleLote.grupo, docEleLote.empresa, docEleLote.filial, docEleLote.unidade, docEleLote.numeroreciboentrega.Value);

                    // add log
                    if ((retornoRecepcaoDocumentoEletronicoLote.Mensagem.ToUpper() != "LOTE PROCESSADO") && (retornoRecepcaoDocumentoEletronicoLote.Mensagem.ToUpper() != "ARQUIVO PROCESSADO"))
                    {
                        // Mensagem is upper-cased, so the match is case-insensitive. Any text
                        // other than "LOTE PROCESSADO" or "ARQUIVO PROCESSADO" is written as an
                        // error to both logs, including the automatic-emission log. Processing is
                        // not stopped, and the document rows are still walked afterwards.
                        string msg = string.Format("Retorno do EDIWS método \"RetornoRecepcaoDocumentoEletronicoLote\" paramêtros({0},{1},{2},{3},{4},{5},{6}): ", empresa_configuracao.chaveacessowebservicedocumentoeletronico, docEleLote.tipodocumento, docEleLote.grupo, docEleLote.empresa, docEleLote.filial, docEleLote.unidade, docEleLote.numeroreciboentrega.Value) + Environment.NewLine + retornoRecepcaoDocumentoEletronicoLote.Mensagem;
                        plog.GravarLog(enuTipoLog.Error, this.ToString() + ".processarRetornoEnvioLote", msg, null, 158, docEleLote.grupo, docEleLote.empresa, docEleLote.filial, docEleLote.unidade, null, docEleLote.tipodocumento, docEleLote.numerolote, docEleLote.uf);
                        plog.GravarLogDocumentoAutomatico((int)Maintenance.Enums.enuTipoLog.Info, ParametroSistema.CodigoServico, 0, Maintenance.Enums.enuRotinaEmissaoAutomatica.PROCESSAR_DOCUMENTO_ELETRONICO, this.ToString() + ".processarRetornoEnvioLote", msg, docEleLote.usuario.Value, 158, docEleLote.grupo, docEleLote.empresa, docEleLote.filial, docEleLote.unidade, docEleLote.tipodocumento, null, docEleLote.numerolote, docEleLote.uf);
                    }
                    else
                    {
                        // An accepted reply goes only to the debug log, together with the full
                        // parameter list. Nothing goes to the automatic-emission log.
                        string msg = string.Format("Retorno do EDIWS método \"RetornoRecepcaoDocumentoEletronicoLote\" paramêtros({0},{1},{2},{3},{4},{5},{6}): ", empresa_configuracao.chaveacessowebservicedocumentoeletronico, docEleLote.tipodocumento, docEleLote.grupo, docEleLote.empresa, docEleLote.filial, docEleLote.unidade, docEleLote.numeroreciboentrega.Value) + Environment.NewLine + retornoRecepcaoDocumentoEletronicoLote.Mensagem;
                        plog.GravarLog(enuTipoLog.Debug, this.ToString() + ".processarRetornoEnvioLote", msg, null, 158, docEleLote.grupo, docEleLote.empresa, docEleLote.filial, docEleLote.unidade, null, docEleLote.tipodocumento, docEleLote.numerolote, docEleLote.uf);                        
                    }


                }


                #region Processa Lote
                // Selects the batch's rows by grupo, empresa, uf, tipodocumento and numerolote;
                // filial and unidade are not part of the filter. ToList materialises the rows
                // before the loop. Unlike the configuration lookup, this repository is built from
                // plog.GravaLog rather than the transaction context.
                using (var documentoeletronicolote_documentoRepositorio = new Repositorio.DAL.Repositorios.documentoeletronicolote_documentoRepositorio(plog.GravaLog))
                    foreach (Entidades.Repositorios.documentoeletronicolote_documento docEleLoteDoc in documentoeletronicolote_documentoRepositorio.Get(x => x.grupo == docEleLote.grupo && x.empresa == docEleLote.empresa && x.uf == docEleLote.uf && x.tipodocumento == docEleLote.tipodocumento && x.numerolote == docEleLote.numerolote).ToList())
                    {
                        // Any situacao other than EventoNaoConsiderado is logged as an error with
                        // the row's descricaostatusresposta. Only rows equal to it take the
                        // debug-and-endorse branch.
                        if (docEleLoteDoc.situacao != (int)Maintenance.Functions.enumSituacaoDocEletronico.EventoNaoConsiderado)
                        {

                            // The receipt is formatted without .Value here. When the remote query
                            // was skipped for layout "4.00" and the receipt is null, that
                            // placeholder renders as empty text instead of throwing.
                            string msg = string.Format("Retorno do EDIWS método \"RetornoRecepcaoDocumentoEletronicoLote\" paramêtros({0},{1},{2},{3},{4},{5},{6}): ", empresa_configuracao.chaveacessowebservicedocumentoeletronico, docEleLote.tipodocumento, docEleLote.grupo, docEleLote.empresa, docEleLote.filial, docEleLote.unidade, docEleLote.numeroreciboentrega) + Environment.NewLine + docEleLoteDoc.descricaostatusresposta;
                            plog.GravarLog(enuTipoLog.Error, this.ToString() + ".processarRetornoEnvioLote", msg, null, docEleLoteDoc.tipodocumento, docEleLoteDoc.grupo, docEleLoteDoc.empresa, docEleLoteDoc.filialdocumento, docEleLoteDoc.unidadedocumento, docEleLoteDoc.diferenciadornumerodocumento, docEleLoteDoc.seriedocumento, docEleLoteDoc.numerosequenciadocumento, null);
                            plog.GravarLogDocumentoAutomatico((int)Maintenance.Enums.enuTipoLog.Info, ParametroSistema.CodigoServico, 0, Maintenance.Enums.enuRotinaEmissaoAutomatica.PROCESSAR_DOCUMENTO_ELETRONICO, this.ToString() + ".processarRetornoEnvioLote", msg, docEleLote.usuario.Value, docEleLoteDoc.tipodocumento, docEleLoteDoc.grupo, docEleLoteDoc.empresa, docEleLoteDoc.filialdocumento, docEleLoteDoc.unidadedocumento, docEleLoteDoc.diferenciadornumerodocumento, docEleLoteDoc.seriedocumento, docEleLoteDoc.numerosequenciadocumento, null);
                        }
                        else
                        {
                            // This branch logs only at debug level and nothing goes to the
                            // automatic-emission log, unlike the error branch above.
                            string msg = string.Format("Retorno do EDIWS método \"RetornoRecepcaoDocumentoEletronicoLote\" paramêtros({0},{1},{2},{3},{4},{5},{6}): ", empresa_configuracao.chaveacessowebservicedocumentoeletronico, docEleLote.tipodocumento, docEleLote.grupo, docEleLote.empresa, docEleLote.filial, docEleLote.unidade, docEleLote.numeroreciboentrega) + Environment.NewLine + docEleLoteDoc.descricaostatusresposta;
                            plog.GravarLog(enuTipoLog.Debug, this.ToString() + ".processarRetornoEnvioLote", msg, null, docEleLoteDoc.tipodocumento, docEleLoteDoc.grupo, docEleLoteDoc.empresa, docEleLoteDoc.filialdocumento, docEleLoteDoc.unidadedocumento, docEleLoteDoc.diferenciadornumerodocumento, docEleLoteDoc.seriedocumento, docEleLoteDoc.numerosequenciadocumento);

                            // Of the rows in this branch, only those with tipodocumento 6 go on to
                            // the endorsement lookup. All other types end after the debug log.
                            if (docEleLoteDoc.tipodocumento == 6)
                            {
                                //obtem o averbacaoseguro correspondente
                                using (var averbacaoseguroRepositorio = new Repositorio.DAL.Repositorios.averbacaoseguroRepositorio(plog.GravaLog))
                                {
                                    // Matches a record with evento 1, situacao 1 and tipodocumento
                                    // 6 whose grupo, empresa, filial, unidade, diferenciador,
                                    // serie and number equal the row's. ToList loads every match
                                    // and FirstOrDefault takes the first. With no match, the row
                                    // is skipped silently.
                                    var averbacaoseguro = averbacaoseguroRepositorio.Get(x => x.evento == 1 && x.situacao == 1 && x.tipodocumento == 6 && x.grupo == docEleLoteDoc.grupo && x.empresa == docEleLoteDoc.empresa && x.filialaverbacao == docEleLoteDoc.filialdocumento && x.unidadeaverbacao == docEleLoteDoc.unidadedocumento && x.diferenciadornumerodocumento == docEleLoteDoc.diferenciadornumerodocumento && x.seriedocumento == docEleLoteDoc.seriedocumento && x.numerodocumento == docEleLoteDoc.numerosequenciadocumento).ToList().FirstOrDefault();
                                    if (averbacaoseguro != null)
                                    {
                                        // The record is addressed by its grupo, empresa and
                                        // sequencia, with the configuration's access key. The
                                        // result carries gravarlog, tipolog, rotina and mensagem,
                                        // which drive the logging below.
                                        var ret = Av.AverbarDocumento(empresa_configuracao.chaveacessowebservicedocumentoeletronico, averbacaoseguro.grupo, averbacaoseguro.empresa, averbacaoseguro.sequencia);
                                        // When gravarlog is false, the endorsement result is
                                        // discarded without any log entry.
                                        if (ret.gravarlog == true)
                                        {
                                            // The entry uses the endorsement's own log level and
                                            // rotina name rather than this method's. It also
                                            // carries the row's issuer document code as the last
                                            // key.
                                            plog.GravarLog(ret.tipolog, ret.rotina, ret.mensagem, null, docEleLoteDoc.tipodocumento, docEleLoteDoc.grupo, docEleLoteDoc.empresa, docEleLoteDoc.filialdocumento, docEleLoteDoc.unidadedocumento, docEleLoteDoc.diferenciadornumerodocumento, docEleLoteDoc.seriedocumento, docEleLoteDoc.numerosequenciadocumento, docEleLoteDoc.cnpjcpfcodigoemissordocumento);
                                            // Only warnings and errors go to the
                                            // automatic-emission log, with the endorsement's message.
                                            if (ret.tipolog == enuTipoLog.Warning || ret.tipolog == enuTipoLog.Error)
                                                plog.GravarLogDocumentoAutomatico((int)Maintenance.Enums.enuTipoLog.Info, ParametroSistema.CodigoServico, 0, Maintenance.Enums.enuRotinaEmissaoAutomatica.PROCESSAR_DOCUMENTO_ELETRONICO, ret.rotina, ret.mensagem, docEleLote.usuario.Value, docEleLoteDoc.tipodocumento, docEleLoteDoc.grupo, docEleLoteDoc.empresa, docEleLoteDoc.filialdocumento, docEleLoteDoc.unidadedocumento, docEleLoteDoc.diferenciadornumerodocumento, docEleLoteDoc.seriedocumento, docEleLoteDoc.numerosequenciadocumento);
                                        }

                                    }


                                }

                                

                            }
                        }
                    }
            #endregion
                #endregion
            }

            #endregion
            catch (Exception exc)
            {
                // add log
                string ws_soapserver_url = string.Format("Url WebService: {0},", WSDrateVioVirtual2.Url);
                // The entry records the service URL and the exception, plus the Windows event-log
                // name and source held on the class. It is logged at Info level, and a matching
                // entry goes to the automatic-emission log.
                plog.GravarLog(enuTipoLog.Info, this.ToString() + ".processarRetornoEnvioLote", ws_soapserver_url, null, 158, docEleLote.grupo, docEleLote.empresa, docEleLote.filial, docEleLote.unidade, null, docEleLote.tipodocumento, docEleLote.numerolote, docEleLote.uf, null, null, null, exc, ProcessamentoDocumentoEletronico.EventoWindowsLog, ProcessamentoDocumentoEletronico.EventoWindowsFonte);
                plog.GravarLogDocumentoAutomatico((int)Maintenance.Enums.enuTipoLog.Info, ParametroSistema.CodigoServico, 0, Maintenance.Enums.enuRotinaEmissaoAutomatica.PROCESSAR_DOCUMENTO_ELETRONICO, this.ToString() + ".processarRetornoEnvioLote", ws_soapserver_url, docEleLote.usuario.Value, 158, docEleLote.grupo, docEleLote.empresa, docEleLote.filial, docEleLote.unidade, docEleLote.tipodocumento, null, docEleLote.numerolote, docEleLote.uf);
                // This return still passes through finally, so a failed batch is also counted as
                // an attempt.
                return;
            }
            finally
            {
               // The finally block runs after each exit taken inside the try: a missing receipt,
               // normal completion or an exception. The client is therefore disposed on all of
               // these paths.
               WSDrateVioVirtual2.Dispose();
               // The attempt is recorded in the same transaction. It runs after disposal, so the
               // attempt is counted even when the service call failed.
               RegistraQtdDeTentativas(pTransacao, plog, docEleLote, null);
            }
        }


        #endregion
    }

    #endregion
}
