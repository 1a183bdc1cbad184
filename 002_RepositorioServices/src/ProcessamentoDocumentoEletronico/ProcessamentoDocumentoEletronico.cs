/*
 * Sends one electronic-document batch to a remote service and records the outcome in the logs. For
 * NFSE batches it posts to a REST endpoint and pulls the status and message out of the XML reply
 * with regular expressions; every other document type goes through the ASMX client's
 * EnviarLoteDocumentoEletronicoLote. Item1 and Item3 count as success: the result is logged as
 * Info and, unless the batch is an EVENTO, the batch is read again and handed to
 * processarRetornoEnvioLote when its situacao is ProcessadoLote. Any other status, and any
 * exception, is logged both to the general log and to the automatic-document log. Once the try is
 * entered, the finally block disposes the clients and records the attempt through
 * RegistraQtdDeTentativas.
 */
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios;
using Repositorio.Entidades.Repositorios;
using Repositorio.Services.Maintenance;
using Repositorio.Services.Maintenance.Enums;
using Repositorio.Services.WS.Drateviovirtual2;
using Repositorio.Util;
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

namespace Repositorio.Services.ProcessamentoDocumentoEletronico
{
    public partial class ProcessamentoDocumentoEletronico
    {
        /// <summary>
        /// Returns a message string on failures and for EVENTO successes. It returns null when the
        /// configuration is missing, after a caught exception, and after a non-EVENTO success, so
        /// null alone does not tell the caller which of these happened.
        /// </summary>
        private string processarLote(Entidades.Repositorios.documentoeletronicolote DocEle, Transacao pTransacao, LogIncluir plog)
        {
            var service = new WS.Drateviovirtual2.DrateVioVirtual2();
            // cUrlWebService is joined to the relative path with no separator added, so it must
            // already end with a slash.
            service.Url = $"{cUrlWebService}DrateVio/EDIWS/DrateVioVirtual2.asmx";
            // This timeout is set only on the ASMX client. The NFSE path sends its request through
            // RestCliente, which does not use this value.
            service.Timeout = 10 * 60 * 1000;// 10 minutos

            // The configuration is looked up by grupo and empresa. It supplies the access key that
            // both the REST URL and the ASMX call send as their first parameter.
            var retornoConfiguracao = new empresa_configuracaoRepositorio(pTransacao.getContext()).Find(DocEle.grupo, DocEle.empresa);

            // This check runs before the try block, so the finally block does not run. A missing
            // configuration therefore disposes the ASMX client here and records no retry attempt.
            if (retornoConfiguracao == null)
            {
                var cMensagem = $"Grupo: {DocEle.grupo}, Empresa: {DocEle.empresa} não possui configuração definida.";
                plog.GravarLog(enuTipoLog.Error, ToString() + ".processarLote", cMensagem);
                service.Dispose();
                return null;
            }

            // The repository is created before the try so that the finally block can always
            // dispose it.
            var _documentoeletronicoloteRepositorio = new documentoeletronicoloteRepositorio(pTransacao.getContext());

            try
            {
                // Both branches below replace this instance: the NFSE branch builds a new one and
                // the ASMX branch assigns the service's return value.
                var retornoDrateVioVirtual2 = new RetornoDrateVioVirtual2();

                if (DocEle.tipodocumento == (int)TipoDocumentoFiscal.NFSE)
                {
                    // The path segments go in the same order as the ASMX call's arguments: key,
                    // grupo, empresa, uf, tipodocumento, numerolote. The key therefore travels
                    // inside the URL path.
                    var restRetorno = new RestCliente(string.Format("{0}EDIWS.svc/EnviarLoteDocumentoEletronicoLote/{1}/{2}/{3}/{4}/{5}/{6}",
                                                                    cUrlWebServiceIxlaNorWS,
                                                                    retornoConfiguracao.chaveacessowebservicedocumentoeletronico,
                                                                    DocEle.grupo,
                                                                    DocEle.empresa,
                                                                    DocEle.uf,
                                                                    DocEle.tipodocumento,
                                                                    DocEle.numerolote),
                                                     HttpVerb.POST,
                                                     "text/xml")
                                        .MakeRequest(TipoClient.IxlaNorWS, true, SecurityProtocolType.Tls12);


                    // A transport-level failure ends the method with the REST description text.
                    // The finally block still disposes the clients and counts the attempt.
                    if (restRetorno.situacao != SituacaoRetorno.SUCESSO)
                    {
                        var cMensagem = string.Format("Erro IxlaNorWS, Message: {0}",
                                        restRetorno.descricaoRetorno);

                        plog.GravarLog(enuTipoLog.Warning, ToString() + ".processarLote", cMensagem, null,
                            (int)Versionadores.DrateVioAtual,
                            DocEle.grupo,
                            DocEle.empresa,
                            DocEle.filial,
                            DocEle.unidade,
                            null,
                            DocEle.tipodocumento,
                            DocEle.numerolote,
                            DocEle.uf,
                            null,
                            null,
                            null,
                            null,
                            EventoWindowsLog,
                            EventoWindowsFonte);


                        // usuario is read with .Value, so the batch must carry a user. A null here
                        // throws inside the try and sends control to the catch block, which reads
                        // .Value again.
                        plog.GravarLogDocumentoAutomatico(
                                   (int)enuTipoLog.Warning,
                                   ParametroSistema.CodigoServico,
                                   0,
                                   enuRotinaEmissaoAutomatica.AVISOS_ENVIO_EDI,
                                   ToString() + ".processarLote",
                                   cMensagem,
                                   DocEle.usuario.Value,
                                   (int)Versionadores.DrateVioAtual,
                                   DocEle.grupo,
                                   DocEle.empresa,
                                   DocEle.filial,
                                   DocEle.unidade,
                                   DocEle.tipodocumento,
                                   null,
                                   DocEle.numerolote,
                                   DocEle.uf);
                        return cMensagem;
                    }

                    // A successful HTTP status with an empty body is still treated as a failure
                    // and returns this fixed message.
                    if (string.IsNullOrEmpty(restRetorno.responseValue))
                    {
                        var cMensagem = "Erro IxlaNorWS, Não foi possível obter o retorno do WebService.";

                        plog.GravarLog(enuTipoLog.Warning, ToString() + ".processarLote", cMensagem, null,
                            (int)Versionadores.DrateVioAtual,
                            DocEle.grupo,
                            DocEle.empresa,
                            DocEle.filial,
                            DocEle.unidade,
                            null,
                            DocEle.tipodocumento,
                            DocEle.numerolote,
                            DocEle.uf,
                            null,
                            null,
                            null,
                            null,
                            EventoWindowsLog,
                            EventoWindowsFonte);


                        plog.GravarLogDocumentoAutomatico(
                            (int)enuTipoLog.Warning,
                            ParametroSistema.CodigoServico,
                            0,
                            enuRotinaEmissaoAutomatica.AVISOS_ENVIO_EDI,
                            ToString() + ".processarLote",
                            cMensagem,
                            DocEle.usuario.Value,
                            (int)Versionadores.DrateVioAtual,
                            DocEle.grupo,
                            DocEle.empresa,
                            DocEle.filial,
                            DocEle.unidade,
                            DocEle.tipodocumento,
                            null,
                            DocEle.numerolote,
                            DocEle.uf);
                        return cMensagem;
                    }

                    retornoDrateVioVirtual2 = new RetornoDrateVioVirtual2();
                    // The tag match ignores case and takes the first occurrence, but without
                    // RegexOptions.Singleline the lazy .*? cannot span a line break. Content with
                    // a newline between the tags makes the match fail.
                    Match matchTemp = Regex.Match(restRetorno.responseValue, "<situacaoProcessamentoField>(?<situacaoProcessamentoField>.*?)</situacaoProcessamentoField>", RegexOptions.IgnoreCase);
                    if (matchTemp.Success)
                    {
                        // The captured text is compared case-sensitively to the enum member names.
                        // For example, "Item3" gives 3 and "Item1" gives 1, while "item1", "Item2"
                        // or any other text gives 2, which the check below treats as failure.
                        retornoDrateVioVirtual2.SituacaoProcessamento = (SituacaoProcessamento)(matchTemp.Groups["situacaoProcessamentoField"].Value == nameof(SituacaoProcessamento.Item1) ? 1 :
                                                                                                                                                         matchTemp.Groups["situacaoProcessamentoField"].Value == nameof(SituacaoProcessamento.Item3) ? 3 : 2);

                        // The message is read only when a status was found. If the message tag is
                        // missing, Mensagem keeps its default value.
                        Match matchTemp2 = Regex.Match(restRetorno.responseValue, "<mensagemField>(?<mensagemField>.*?)</mensagemField>", RegexOptions.IgnoreCase);
                        if (matchTemp2.Success)
                            retornoDrateVioVirtual2.Mensagem = matchTemp2.Groups["mensagemField"].Value;
                    }
                    else
                    {
                        // A reply without a status tag is forced to Item2, so it takes the failure
                        // branch and returns this text.
                        retornoDrateVioVirtual2.SituacaoProcessamento = SituacaoProcessamento.Item2;
                        retornoDrateVioVirtual2.Mensagem = "Não foi possível obter o retorno do WebService.";
                    }
                }
                else
                    retornoDrateVioVirtual2 = service.EnviarLoteDocumentoEletronicoLote(
                                                        retornoConfiguracao.chaveacessowebservicedocumentoeletronico,
                                                        DocEle.grupo,
                                                        DocEle.empresa,
                                                        DocEle.uf,
                                                        DocEle.tipodocumento,
                                                        DocEle.numerolote);


                // Only Item1 and Item3 reach the success branch. Item2, whether reported by the
                // service or set by the NFSE fallback, goes to the error branch.
                if (retornoDrateVioVirtual2.SituacaoProcessamento == SituacaoProcessamento.Item1 ||
                        retornoDrateVioVirtual2.SituacaoProcessamento == SituacaoProcessamento.Item3)
                {

                    // The first parameter slot, which carries the access key in the call, is
                    // written as "***" so the key never enters the log text.
                    var mensagem = string.Format("Retorno do EDIWS método \"EnviarLoteDocumentoEletronicoLote\" paramêtros({0},{1},{2},{3},{4},{5}): ",
                        "***", DocEle.grupo, DocEle.empresa, DocEle.uf, DocEle.tipodocumento, DocEle.numerolote) + Environment.NewLine + retornoDrateVioVirtual2.Mensagem;

                    // A success writes only this Info entry. No automatic-document log entry is
                    // made.
                    plog.GravarLog(enuTipoLog.Info, ToString() + ".processarLote", mensagem, null,
                        (int)Versionadores.DrateVioAtual,
                        DocEle.grupo,
                        DocEle.empresa,
                        DocEle.filial,
                        DocEle.unidade,
                        null,
                        DocEle.tipodocumento,
                        DocEle.numerolote,
                        DocEle.uf,
                        null);

                    // EVENTO batches return the service message directly and skip the re-read and
                    // the follow-up processing.
                    if (DocEle.tipodocumento == (int)TipoDocumentoFiscal.EVENTO)
                        return retornoDrateVioVirtual2.Mensagem;

                    documentoeletronicolote eletronicolote = null;

                    // The re-read uses a repository built from plog.GravaLog rather than the
                    // transaction context, and the using block disposes it. ToList loads every row
                    // matching the five key fields before the first one is taken.
                    using (var repositorioLote = new documentoeletronicoloteRepositorio(plog.GravaLog))
                        eletronicolote = repositorioLote.Get(x => x.tipodocumento == DocEle.tipodocumento && x.grupo == DocEle.grupo
                                                                                && x.empresa == DocEle.empresa && x.uf == DocEle.uf
                                                                                && x.numerolote == DocEle.numerolote).ToList().FirstOrDefault();
                    // Follow-up processing runs only when the stored batch exists and its situacao
                    // equals ProcessadoLote. Any other state ends with the null return at the
                    // bottom.
                    if (eletronicolote != null && eletronicolote.situacao == (int)enuSituacaoDocumentoEletronico.ProcessadoLote)
                        processarRetornoEnvioLote(eletronicolote, retornoConfiguracao, pTransacao, plog, false);

                }
                else
                {
                    // The failure message has the same format as the success message, with the key
                    // masked the same way.
                    var mensagem = string.Format("Retorno do EDIWS método \"EnviarLoteDocumentoEletronicoLote\" paramêtros({0},{1},{2},{3},{4},{5}): ",
                        "***", DocEle.grupo, DocEle.empresa, DocEle.uf, DocEle.tipodocumento, DocEle.numerolote) + Environment.NewLine + retornoDrateVioVirtual2.Mensagem;

                    // The same failure is logged as Error in the general log but as Warning in the
                    // automatic-document log.
                    plog.GravarLog(enuTipoLog.Error, ToString() + ".processarLote", mensagem, null,
                         (int)Versionadores.DrateVioAtual,
                         DocEle.grupo,
                         DocEle.empresa,
                         DocEle.filial,
                         DocEle.unidade,
                         null,
                         DocEle.tipodocumento,
                         DocEle.numerolote,
                         DocEle.uf,
                         null);

                    plog.GravarLogDocumentoAutomatico(
                        (int)enuTipoLog.Warning,
                        ParametroSistema.CodigoServico,
                        0,
                        enuRotinaEmissaoAutomatica.AVISOS_ENVIO_EDI,
                        ToString() + ".processarLote",
                        mensagem,
                        DocEle.usuario.Value,
                        (int)Versionadores.DrateVioAtual,
                        DocEle.grupo,
                        DocEle.empresa,
                        DocEle.filial,
                        DocEle.unidade,
                        DocEle.tipodocumento,
                        null,
                        DocEle.numerolote,
                        DocEle.uf
                        );
                    // The finally block records the attempt after this return.
                    return retornoDrateVioVirtual2.Mensagem;
                }
            }
            catch (Exception ex)
            {
                // The message holds only the ASMX URL, even when the exception came from the NFSE
                // REST path. The exception itself is passed to GravarLog separately.
                var mensagem = string.Format("Url WebService: {0},",
                    service.Url);

                plog.GravarLog(enuTipoLog.Warning, ToString() + ".processarLote", mensagem, null,
                     (int)Versionadores.DrateVioAtual,
                     DocEle.grupo,
                     DocEle.empresa,
                     DocEle.filial,
                     DocEle.unidade,
                     null,
                     DocEle.tipodocumento,
                     DocEle.numerolote,
                     DocEle.uf,
                     null,
                     null,
                     null,
                     ex,
                     EventoWindowsLog,
                     EventoWindowsFonte);

                // After this logging, control runs through finally and reaches the null return, so
                // the exception is not rethrown.
                plog.GravarLogDocumentoAutomatico(
                        (int)enuTipoLog.Warning,
                        ParametroSistema.CodigoServico,
                        0,
                        enuRotinaEmissaoAutomatica.AVISOS_ENVIO_EDI,
                        ToString() + ".processarLote",
                        mensagem,
                        DocEle.usuario.Value,
                        (int)Versionadores.DrateVioAtual,
                        DocEle.grupo,
                        DocEle.empresa,
                        DocEle.filial,
                        DocEle.unidade,
                        DocEle.tipodocumento,
                        null,
                        DocEle.numerolote,
                        DocEle.uf);

            }
            finally
            {
                // This block runs after every return inside the try as well as after the catch. It
                // disposes the ASMX client first, then the repository, and then records the
                // attempt with a null final argument.
                service.Dispose();
                _documentoeletronicoloteRepositorio.Dispose();
                RegistraQtdDeTentativas(pTransacao, plog, DocEle, null);
            }
            // Reached only after a non-EVENTO success or a caught exception.
            return null;
        }
    }
}
