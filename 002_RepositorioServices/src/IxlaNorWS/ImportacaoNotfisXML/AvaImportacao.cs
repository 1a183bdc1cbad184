/*
 * Imports NOTFIS XML files for one EDI import record. ExecutarImportacaoNotfisXML loads the import
 * and its integration, then sends type-40 integrations to ImportarNotfisXMLRalsarexNDDFRETE. That
 * method downloads the files over FTP, FTPS or SFTP into a local folder under the application
 * base, and each remote file is deleted after its download. Each downloaded XML is deserialized
 * into predocCTe, written to staging tables by inserirTabelasTemporarias, and then passed to a
 * database processing function. Every file ends up in either the processed folder or the error
 * folder. All database work goes through the one Transacao opened by the entry method.
 */
using DrateVio.Tools.Helpers;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Funcoes;
using Repositorio.DAL.Repositorios;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.IxlaNorWS.AvaImportacao.ImportacaoNotfisXML;
using Repositorio.Entidades.Funcoes;
using Repositorio.Entidades.Repositorios;
using Repositorio.Services.Maintenance;
using Repositorio.Services.Maintenance.Enums;
using Repositorio.Util;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using static Repositorio.Util.SFTPHelper;

namespace Repositorio.Services.IxlaNorWS.ImportacaoNotfisXML
{
    public class AvaImportacao
    {
        /// <summary>
        /// Event log name and source, given to the LogIncluir below and to the default
        /// Maintenance.IxlaNorWS built when none is passed in.
        /// </summary>
        private string EventoWindowsLog;

        private string EventoWindowsFonte;

        private Maintenance.IxlaNorWS ParametroSistema;

        /// <summary>
        /// Built only to provide the debug, error, warning and SQL logging flags that configure the
        /// logger below.
        /// </summary>
        private AvaEDISvc3 ParametroAvaEDISvc3;

        /// <summary>
        /// Shared by every method here to write errors and debug entries. When an integration is
        /// known, entries carry its id.
        /// </summary>
        private LogIncluir log;

        public AvaImportacao(Maintenance.IxlaNorWS pParametroSistema, string pEventoWindowsLog, string pEventoWindowsFonte)
        {
            EventoWindowsLog = pEventoWindowsLog;
            EventoWindowsFonte = pEventoWindowsFonte;
            // A null parameter object is replaced by a default one built from the same event log
            // name and source, so ParametroSistema is never null after construction.
            if (pParametroSistema == null)
            {
                ParametroSistema = new Maintenance.IxlaNorWS(EventoWindowsLog, EventoWindowsFonte, null, false, null);
            }
            else
            {
                ParametroSistema = pParametroSistema;
            }

            ParametroAvaEDISvc3 = new AvaEDISvc3(pEventoWindowsLog, pEventoWindowsFonte, null);
            log = new LogIncluir(enuCodigoServico.AvaEDISvc3, pEventoWindowsLog, pEventoWindowsFonte, null, true, ParametroAvaEDISvc3.logDebug, ParametroAvaEDISvc3.logError, ParametroAvaEDISvc3.logWarning, ParametroAvaEDISvc3.logSQL);
        }

        /// <summary>
        /// Returns a RetornoWS whose erro flag and mensagem report the outcome. Exceptions thrown
        /// here or in the import it starts, including FTP failures, are caught and turned into that
        /// result rather than rethrown.
        /// </summary>
        public RetornoWS ExecutarImportacaoNotfisXML(long idImportacao)
        {
            RetornoWS ret = new RetornoWS();
            cadastrointegracao cadastroIntegracao = null;
            try
            {
                // The transaction is disposed when this block exits, including through the return
                // inside the switch, so the import method must finish all its database work before
                // returning.
                using (Transacao transacao = new Transacao())
                {
                    // Routes the transaction's procedure log output to the same logger this class
                    // uses.
                    transacao.SetProcedureLog(new Action<string>(log.GravaLog));

                    ediimportacao importacaoEdi;
                    using (ediimportacaoRepositorio ediimportacaoRep = new ediimportacaoRepositorio(transacao.getContext()))
                    {
                        importacaoEdi = ediimportacaoRep.Get(x => x.id == idImportacao).FirstOrDefault();
                    }

                    // A missing import record or a record with no integration id throws, and the
                    // catch below turns that into an error result. In these cases
                    // cadastroIntegracao is still null.
                    if (importacaoEdi == null)
                    {
                        throw new Exception(string.Format("Não foi possível localizar um serviço de importação com o ID {0}.", idImportacao));
                    }
                    else if (!importacaoEdi.idcadastrointegracao.HasValue)
                    {
                        throw new Exception(string.Format("A importação {0} não possui nenhuma integração vinculada.", idImportacao));
                    }

                    using (cadastrointegracaoRepositorio cadastrointegracaoRep = new cadastrointegracaoRepositorio(transacao.getContext()))
                    {
                        cadastroIntegracao = cadastrointegracaoRep.Get(x => x.id == importacaoEdi.idcadastrointegracao).FirstOrDefault();
                    }

                    if (cadastroIntegracao == null)
                    {
                        throw new Exception(string.Format("Não foi possível localizar uma integração com o ID {0}.", importacaoEdi.idcadastrointegracao));
                    }

                    // Only tipointegracao 40 has an importer. Any other value falls out of the
                    // switch with erro set and no exception.
                    switch (cadastroIntegracao.tipointegracao)
                    {
                        case 40:
                            return ImportarNotfisXMLRalsarexNDDFRETE(transacao, cadastroIntegracao, importacaoEdi);
                        default:
                            ret.erro = true;
                            ret.mensagem = String.Format("Processo Abortado! Tipo de integração não homologado.");
                            break;

                    }

                }
            }
            catch (Exception ex)
            {
                // The integration id is attached to the log entry only if the integration was
                // loaded before the failure. Otherwise the whole exception is logged with the
                // event log name and source.
                if (cadastroIntegracao != null)
                {
                    log.GravarLog(enuTipoLog.Error, (ToString() + ".ExecutarImportacaoNotfisXML"), ex.Message, null, 998, cadastroIntegracao.id, 35);
                }
                else
                {
                    log.GravarLog(enuTipoLog.Error, (ToString() + ".ExecutarImportacaoNotfisXML"), ex, true, EventoWindowsLog, EventoWindowsFonte);
                }

                // Null parts become empty strings, so the message always has all three labelled
                // sections even when there is no inner exception.
                string mensagem = (ex.Message == null ? "" : ex.Message.ToString());
                string InnerException = (ex.InnerException == null ? "" : ex.InnerException.ToString());
                string StackTrace = (ex.StackTrace == null ? "" : ex.StackTrace.ToString());

                ret.erro = true;
                ret.mensagem = String.Format("Message: {0};\r\n InnerException: {1};\r\n StackTrace: {2};", mensagem, InnerException, StackTrace);
            }

            return ret;
        }

        /// <summary>
        /// Flow: prepare the three folders, download into BaixadosNotfisXML, then import each
        /// downloaded file one at a time. The returned result reports the FTP call, and it is
        /// overwritten by the last processing function error if one occurs. Exceptions from the FTP
        /// download are not caught here and reach the caller's catch.
        /// </summary>
        public RetornoWS ImportarNotfisXMLRalsarexNDDFRETE(Transacao pTransacao, cadastrointegracao pCadastroIntegracao, ediimportacao ediImportacao)
        {
            RetornoWS ret = new RetornoWS();

            //BaixadosNotfisXML , ErrosNotfisXML, ProcessadoNotfisXML
            DirectoryInfo destinoBaixados = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BaixadosNotfisXML"));
            DirectoryInfo destinoErros = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrosNotfisXML"));
            DirectoryInfo destinoProcessadoNotfisXML = new DirectoryInfo(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProcessadoNotfisXML"));

            // On the first run the download folder is only created. On later runs it exists and
            // may hold files left behind by a failed run.
            if (!destinoBaixados.Exists)
            {
                Directory.CreateDirectory(destinoBaixados.FullName);
            }
            else
            {
                // Leftover files from an earlier run, already deleted on the server, are moved to the
                // error folder here, so the loop below sees only files downloaded by this call.
                Directory.CreateDirectory(destinoErros.FullName);
                foreach (FileInfo arq in destinoBaixados.GetFiles())
                {
                    arq.MoveTo(DestinoLivre(destinoErros, arq));
                }
            }

            // CreateDirectory leaves an existing folder as it is, so creating the error folder
            // again after the branch above does no harm.
            if (!destinoErros.Exists)
            {
                Directory.CreateDirectory(destinoErros.FullName);
            }

            if (!destinoProcessadoNotfisXML.Exists)
            {
                Directory.CreateDirectory(destinoProcessadoNotfisXML.FullName);
            }

            // Any earlier value of ret is replaced. An unsupported FTP type returns erro without
            // downloading anything, and the loop below still runs over the folder, which is then
            // empty.
            ret = ChamadaFTP(pCadastroIntegracao, null, destinoBaixados.FullName);

            if (Directory.Exists(destinoBaixados.FullName))
            {
                foreach (FileInfo arq in destinoBaixados.GetFiles())
                 {
                    try
                    {

                        // Load or deserialization errors throw into the catch below, which sends
                        // the file to the error folder.
                        XmlDocument doc = new XmlDocument();
                        doc.Load(arq.FullName);
                        predocCTe notfisXML = predocCTe.Deserialize(doc.OuterXml);

                        // When deserialization yields null, no rows are written and the file still
                        // goes to the processed folder.
                        if (notfisXML != null)
                        {
                            arquivoedi_importado result = new arquivoedi_importado();
                            // The staging rows are saved through the shared transaction context.
                            // Per the code below, that method returns the new arquivoedi_importado
                            // row or throws.
                            result = inserirTabelasTemporarias(pTransacao, notfisXML, arq, ediImportacao);
                            if (result != null)
                            {
                                using (fnc_coleta_processar_importacao_arquivoedi_notfisFuncao fnc_coleta_processar_importacao_arquivoedi_notfisFuncao = new fnc_coleta_processar_importacao_arquivoedi_notfisFuncao(pTransacao.getContext()))
                                {
                                    // Runs the database processing function over the staged data,
                                    // scoped by the integration's group, company, branch and unit.
                                    fnc_coleta_processar_importacao_arquivoedi_notfis retFunc = fnc_coleta_processar_importacao_arquivoedi_notfisFuncao.Executar(1, ( int? )pCadastroIntegracao.grupo,( int? )pCadastroIntegracao.empresa, ( int? )(int)pCadastroIntegracao.filial, ( int? )(int)pCadastroIntegracao.unidade);
                                    if (retFunc.erro)
                                    {
                                        log.GravarLog(enuTipoLog.Error, (ToString() + ".ExecutarImportacaoNotfisXML"), retFunc.mensagem, null, 998, pCadastroIntegracao.id, 35);
                                        ret.erro = true;
                                        ret.mensagem = retFunc.mensagem;

                                        pTransacao.Rollback();

                                        // Stops processing all remaining files, not just this one.
                                        // The file is not moved because MoveTo is skipped, so it
                                        // stays in BaixadosNotfisXML until the next run moves it
                                        // to ErrosNotfisXML.
                                        break;
                                    }
                                    else
                                    {
                                        log.GravarLog(enuTipoLog.Debug, (ToString() + ".ExecutarImportacaoNotfisXML"), "Importado", null, 998, pCadastroIntegracao.id, 35);

                                        arquivoedi_importadoRepositorio arquivoEdiDocumentoRep = new arquivoedi_importadoRepositorio(pTransacao.getContext());

                                        // Moves the staged file record from status 1, set at the
                                        // end of staging, to status 2 once the processing function
                                        // succeeds.
                                        arquivoEdiDocumentoRep.atualizaProcessada(result.id, 2);

                                        // Commit is called inside the loop, once for each
                                        // successfully processed file, not once for the whole
                                        // batch.
                                        pTransacao.Commit();
                                    }
                                }
                            }
                            else
                            {
                                log.GravarLog(enuTipoLog.Error, (ToString() + ".ExecutarImportacaoNotfisXML"), "Não encontrada Nota(s)", null, 998, pCadastroIntegracao.id, 35);
                            }
                        }

                        // Reached only when nothing above threw, whether or not rows were written.
                        // DestinoLivre keeps any earlier file of the same name already in the
                        // folder.
                        arq.MoveTo(DestinoLivre(destinoProcessadoNotfisXML, arq));
                    }
                    catch (Exception)
                    {
                        // A file that throws on load, parse or insert has its staging rows undone
                        // and goes to the error folder, and the loop continues with the next file.
                        pTransacao.Rollback();
                        arq.MoveTo(DestinoLivre(destinoErros, arq));
                        log.GravarLog(enuTipoLog.Error, (ToString() + ".ExecutarImportacaoNotfisXML"), " Erro Arquivo XML: " + Path.GetFileNameWithoutExtension(arq.FullName), null, 998, pCadastroIntegracao.id, 35);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Path of the file in pasta. A file of the same name left there by an earlier run is kept:
        /// the new one gets the time of the move added to its name.
        /// </summary>
        private static string DestinoLivre(DirectoryInfo pasta, FileInfo arquivo)
        {
            string destino = Path.Combine(pasta.FullName, arquivo.Name);
            // For example, moving nota.xml into a folder that already has nota.xml gives nota_
            // followed by the current time in yyyyMMddHHmmssfff and then .xml. If no such file
            // exists, the plain name is used.
            return File.Exists(destino) ? Path.Combine(pasta.FullName, Path.GetFileNameWithoutExtension(arquivo.Name) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + arquivo.Extension) : destino;
        }

        /// <summary>
        /// Chooses the transfer protocol from the integration record. For ftptipo 1,
        /// ftphabilitarssl 1 selects FTPS and any other value selects plain FTP. ftptipo 2 selects
        /// SFTP. Any other ftptipo returns erro without contacting a server.
        /// </summary>
        public RetornoWS ChamadaFTP(cadastrointegracao pCadastroIntegracao, string pMascaraArquivo, string pPastaDestino)
        {
            RetornoWS ret = new RetornoWS();

            // The mask argument is passed through to each download method unchanged.
            switch (pCadastroIntegracao.ftptipo)
            {
                case 1:
                    if (pCadastroIntegracao.ftphabilitarssl == 1)
                    {
                        return FTPSdownload(pCadastroIntegracao.ftpservidor,
                                            pCadastroIntegracao.ftpusuario,
                                            pCadastroIntegracao.ftpsenha,
                                            pCadastroIntegracao.ftpporta,
                                            pCadastroIntegracao.ftpcaminhopasta,
                                            pMascaraArquivo,
                                            pPastaDestino,
            pCadastroIntegracao.ftpmodocriptografia,
            pCadastroIntegracao.ftptipoconexao);
                    }
                    else
                    {
                        return FTPdownload( pCadastroIntegracao.ftpservidor,
                                            pCadastroIntegracao.ftpusuario,
                                            pCadastroIntegracao.ftpsenha,
                                            pCadastroIntegracao.ftpporta,
                                            pCadastroIntegracao.ftpcaminhopasta,
                                            pMascaraArquivo,
                                            pPastaDestino);
                    }
                case 2:
                    return SFTPdownload(pCadastroIntegracao.ftpservidor,
                                        pCadastroIntegracao.ftpusuario,
                                        pCadastroIntegracao.ftpsenha,
                                        pCadastroIntegracao.ftpporta,
                                        pCadastroIntegracao.ftpcaminhopasta,
                                        pMascaraArquivo,
                                        pPastaDestino);
                default:
                    ret.erro = true;
                    ret.mensagem = String.Format("Processo Abortado! Tipo de FTP não homologado.");
                    return ret;

            }
        }
        /// <summary>
        /// Lists the remote folder and copies each listed file into pDestino. Each remote file is
        /// deleted only after its own download call returns.
        /// </summary>
        public RetornoWS FTPdownload(string pEnderecoFtp, string pUsuarioFtp, string pSenhaFtp, string pPortaFtp, string pCaminhoPastaFtp, string pMascaraIdentificacaoArquivo, string pDestino)
        {
            RetornoWS ret = new RetornoWS();

            FtpHelper ftpHelper = new FtpHelper(pEnderecoFtp, pUsuarioFtp, pSenhaFtp, pPortaFtp, pCaminhoPastaFtp);
            string[] arquivos = ftpHelper.ListarArquivos2();

            foreach (string arquivo in arquivos)
            {
                try
                {

                    // CaminhoDestino throws for a name that would resolve outside pDestino. That
                    // exception is rewrapped by the catch below like any download or delete error.
                    ftpHelper.Download(arquivo, CaminhoDestino(pDestino, arquivo));
                    ftpHelper.DeleteFile(arquivo);
                }
                catch (Exception e)
                {
                    // The first failure aborts the loop. Files already handled are local and gone
                    // from the server, and the rest stay on the server. The wrapped exception
                    // keeps e's message and e's inner exception, but not e itself.
                    throw new Exception(String.Format("Erro ao deletar o arquivo {0}. \r\n Erro:\r\n {1}", arquivo, e.Message), e.InnerException);
                }
            }

            return ret;
        }

        public RetornoWS FTPSdownload(string pEnderecoFtp, string pUsuarioFtp, string pSenhaFtp, string pPortaFtp, string pCaminhoPastaFtp, string pMascaraIdentificacaoArquivo, string pDestino, int pCriptografia, int pTipoConexao)
        {
            RetornoWS ret = new RetornoWS();

            // The port is converted before the loop, so a non-numeric port throws here, outside
            // the per-file catch, and nothing is downloaded.
            FTPSHelper ftpsHelper = new FTPSHelper(pEnderecoFtp, Convert.ToInt32(pPortaFtp), pUsuarioFtp, pSenhaFtp, pCaminhoPastaFtp, pCriptografia);
            string[] arquivos = ftpsHelper.ListarArquivos();

            foreach (string arquivo in arquivos)
            {
                try
                {

                    // Same download-then-delete order as the plain FTP path, so a failed download
                    // leaves that file on the server.
                    ftpsHelper.download(arquivo, CaminhoDestino(pDestino, arquivo));
                    ftpsHelper.Delete(arquivo);
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Erro ao deletar o arquivo {0}. \r\n Erro:\r\n {1}", arquivo, e.Message), e.InnerException);
                }
            }

            return ret;
        }

        public RetornoWS SFTPdownload(string pEnderecoFtp, string pUsuarioFtp, string pSenhaFtp, string pPortaFtp, string pCaminhoPastaFtp, string pMascaraIdentificacaoArquivo, string pDestino)
        {
            RetornoWS ret = new RetornoWS();

            SFTPHelper sftpHelper = new SFTPHelper(pEnderecoFtp, pUsuarioFtp, pSenhaFtp, pPortaFtp, pCaminhoPastaFtp);
            // SFTP variant with the same list, download, delete and abort-on-first-error behaviour
            // as the FTP methods above.
            string[] arquivos = sftpHelper.listarArquivos();

            foreach (string arquivo in arquivos)
            {
                try
                {

                    sftpHelper.download(arquivo, CaminhoDestino(pDestino, arquivo));
                    sftpHelper.deleteFile(arquivo);
                }
                catch (Exception e)
                {
                    throw new Exception(String.Format("Erro ao deletar o arquivo {0}. \r\n Erro:\r\n {1}", arquivo, e.Message), e.InnerException);
                }
            }

            return ret;
        }

        /// <summary>
        /// Turns a remote file name into a full local path and checks that the path stays inside
        /// the destination folder.
        /// </summary>
        private static string CaminhoDestino(string pDestino, string arquivo)
        {
            // A null or empty destination means the current working directory.
            string pasta = Path.GetFullPath(string.IsNullOrEmpty(pDestino) ? "." : pDestino);
            // GetFullPath resolves segments such as .. in the name. For example, with pasta
            // C:\app\BaixadosNotfisXML, the name ..\x.xml becomes C:\app\x.xml. A rooted name
            // replaces pasta entirely in Path.Combine.
            string caminho = Path.GetFullPath(Path.Combine(pasta, arquivo.Trim()));
            // The trailing separator means a sibling folder such as BaixadosNotfisXML2 cannot pass
            // the StartsWith test below just because it shares the folder name as a prefix.
            string prefixo = pasta.EndsWith(Path.DirectorySeparatorChar.ToString()) ? pasta : pasta + Path.DirectorySeparatorChar;
            // The comparison ignores case. For example, a.xml resolves to
            // C:\app\BaixadosNotfisXML\a.xml and passes, while C:\app\x.xml fails and throws.
            if (!caminho.StartsWith(prefixo, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception(String.Format("Nome de arquivo inválido: {0}.", arquivo));
            }
            return caminho;
        }


        /// <summary>
        /// Writes three levels of staging rows for one file: an arquivoedi_importado header, one
        /// arquivoedi_document with pk 001, and one arquivoedi_documento_nota for each access key
        /// that the lookup function accepts. It returns the header row. A null Documentos or Ordem
        /// in the XML throws, and the caller rolls back and sends the file to the error folder.
        /// </summary>
        public arquivoedi_importado inserirTabelasTemporarias(Transacao pTransacao, predocCTe notfisXML, FileInfo arquivo, ediimportacao ediImportacao)
        {
            using (fnc_coleta_processar_importacao_arquivoedi_notfis_xmlFuncao fnc_coleta_processar_importacao_arquivoedi_notfis_xmlFuncao = new fnc_coleta_processar_importacao_arquivoedi_notfis_xmlFuncao(pTransacao.getContext()))
            {

                //cria o repositorio
                arquivoedi_importadoRepositorio arquivoEdiRep = new arquivoedi_importadoRepositorio(pTransacao.getContext());

                arquivoedi_importado arquivoEdi = new arquivoedi_importado();
                // Ids come from database sequences named after each table, not from the entity
                // framework. Each SaveAll below writes through the shared transaction context.
                arquivoEdi.id = (long)arquivoEdiRep.Sequence("arquivoedi_importado");
                arquivoEdi.identificadorarquivo = Path.GetFileName(arquivo.FullName);
                arquivoEdi.dtinc = DateTime.Now;
                // The header is saved with situacaoimportado 3 and excluido 2. Its processing
                // status is set separately, to 1 at the end of this method and to 2 by the caller
                // after the processing function succeeds.
                arquivoEdi.situacaoimportado = 3;
                
                arquivoEdi.dtimportado = DateTime.Now;
                arquivoEdi.excluido = 2;
                arquivoEdi.nomearquivo = Path.GetFileName(arquivo.FullName);
                arquivoEdi.idimportacaoedi = ediImportacao.id;
                arquivoEdi.usuariomarkimportar = 1;
                arquivoEdiRep.Adicionar(arquivoEdi);

                arquivoEdiRep.SaveAll();


                arquivoedi_documentoRepositorio arquivoEdiDocumentoRep = new arquivoedi_documentoRepositorio(pTransacao.getContext());

                arquivoedi_documento documento = new arquivoedi_documento();

                documento.id = (long)arquivoEdiDocumentoRep.Sequence("arquivoedi_documento");
                documento.idarquivoedi_importado = arquivoEdi.id;
                // Each file produces exactly one document. Its pk 001 is what every note's fk
                // refers to below.
                documento.pk = "001";
                documento.valortotal = notfisXML.ValorServico.ValorTotal;

                documento.cnpjcpfcodigoremetente = notfisXML.Rem.CNPJ;
                documento.cnpjcpfcodigodestinatario = notfisXML.Dest.CNPJ;
                documento.cnpjcpfcodigotomador = notfisXML.Toma.CNPJ;
                documento.cnpjcpfcodigoexpedidor = notfisXML.Emit.CNPJ; 
                documento.tipocadastro = 1;

                arquivoEdiDocumentoRep.Adicionar(documento);

                arquivoEdiDocumentoRep.SaveAll();

                // Counts only accepted notes, so a key rejected by the lookup function leaves no
                // gap in the note pk numbering.
                int cont = 1;

                foreach (predocCTe.predocCTeDocumentosOrdem chave in notfisXML.Documentos.Ordem)
                {
                    // Looks up the note details for the access key. Notes whose lookup reports
                    // erro are skipped silently, and the file is still staged without them.
                    fnc_coleta_processar_importacao_arquivoedi_notfis_xml xml = fnc_coleta_processar_importacao_arquivoedi_notfis_xmlFuncao.Executar(chave.Chave);

                    if (!xml.erro)
                    {
                        arquivoedi_documento_notaRepositorio arquivoEdiDocumentoNotaRep = new arquivoedi_documento_notaRepositorio(pTransacao.getContext());
                        arquivoedi_documento_nota itemNota = new arquivoedi_documento_nota();

                        itemNota.id = (long)arquivoEdiDocumentoNotaRep.Sequence("arquivoedi_documento_nota");
                        itemNota.idarquivoedi_importado = arquivoEdi.id;
                        // The pk is built by string concatenation, not padding. cont 1 gives
                        // 001.001, cont 9 gives 001.009, and cont 10 gives 001.0010.
                        itemNota.pk = "001.00" + cont;
                        itemNota.fk = "001";
                        itemNota.situacaoimportado = 1;
                        itemNota.usuariomarkimportar = 1;
                        // The total, ICMS value, ICMS base and emitter CNPJ come from the document
                        // level of the XML, so every note of the file repeats the same values. The
                        // remaining fields come from the lookup result.
                        itemNota.valortotal = notfisXML.ValorServico.ValorTotal;


                        itemNota.chaveacesso = chave.Chave;
                        itemNota.valoricms = notfisXML.ValorServico.Imp.Detalhes.ValorICMS;
                        itemNota.valorbasecalculoicms = notfisXML.ValorServico.Imp.Detalhes.BaseDeCalculoICMS;
                        itemNota.cnpjcpfcodigoemissor = notfisXML.Emit.CNPJ;

                        itemNota.veiculo = xml.veiculo;
                        itemNota.peso = xml.peso;
                        itemNota.pesocubado = xml.pesocubado;
                        itemNota.dtemissao = xml.dtemissao;
                        itemNota.quantidade = xml.quantidade;
                        itemNota.serienotafiscal = xml.serienotafiscal;
                        itemNota.numeronotafiscal = xml.numeronotafiscal;
                        itemNota.naturezamercadoria = xml.naturezamercadoria;
                        itemNota.especiemercadoria = xml.especiemercadoria;
                        itemNota.numeropedido = xml.numeropedido;
                        itemNota.naturezaoperacao = xml.naturezaoperacao;
                        itemNota.numeroromaneio = xml.numeroromaneio;
                        itemNota.buyshipment = xml.buyshipment;
                        itemNota.numeropedidodestinatario = xml.numeropedidodestinatario;
                        itemNota.canaldistribuicao = xml.canaldistribuicao;
                        itemNota.numeroinstrucaoembarque = xml.numeroinstrucaoembarque;
                        itemNota.valormercadoria = xml.valormercadoria;
                        itemNota.m3 = xml.m3;
                        itemNota.valormercadoriacalculofrete = xml.valormercadoriacalculofrete;
                        itemNota.numeropedidodestinatario = xml.numeropedidodestinatario;
                        itemNota.valorproduto = xml.valorproduto;
                        itemNota.quantidadecalculofrete = xml.quantidadecalculofrete;
                        itemNota.valormercadoriaefeitoseguro = xml.valormercadoriaefeitoseguro;
                        itemNota.modelo = xml.modelo;
                        arquivoEdiDocumentoNotaRep.Adicionar(itemNota);

                        arquivoEdiDocumentoNotaRep.SaveAll();

                        cont++;
                    }
                }

                // Marks the header with status 1 once all notes are saved. Nothing is committed
                // here, because the caller commits or rolls back after running the processing
                // function.
                arquivoEdiRep.atualizaProcessada(arquivoEdi.id, 1);

                return arquivoEdi;
            }
        }
    }
}
