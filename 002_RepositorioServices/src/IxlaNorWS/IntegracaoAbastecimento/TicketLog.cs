using Repositorio.DAL;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Funcoes;
using Repositorio.Entidades;
using Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento;
using Repositorio.Entidades.Funcoes;
using Repositorio.Entidades.Repositorios;
using Repositorio.Services.Maintenance;
using Repositorio.Services.Maintenance.Enums;
using System;
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web.Configuration;
using System.Web.Script.Serialization;
using static Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog.Conexao;


namespace Repositorio.Services.IxlaNorWS.IntegracaoAbastecimento
{
    public class TicketLog
    {
        private string EventoWindowsLog;
        private string EventoWindowsFonte;
        private Repositorio.Services.Maintenance.LogIncluir log;
        
        #region Conexão
        /// <summary>
        /// Inicializa a transação com serviço WEB
        /// </summary>
        /// <param name="pJsonEnvio">Objeto com os dados a serem enviados</param>
        /// <param name="pMetodo">Método a ser executado na API</param>
        /// <param name="pToken">Token de acesso a API WEB</param>
        /// <param name="pUrlWebService">Base Url</param>
        /// <returns>Retorna os dados retornados pelo WEBSERVICE</returns>
        public async Task<RetConsumoWS> ConsumirWS(
            object pJsonEnvio,
            string pMetodo,
            string pToken,
            string pUrlWebService
        )
        {

            // Criado o retorno do consumo do WS
            RetConsumoWS retornoWS = new RetConsumoWS();

            // Bloco de execução
            try
            {

                // Declarando a URL para a chamada do Webservice
                var cUrl = pUrlWebService;
                #region Conteúdo

                // Convertendo o JSON no objeto complexo para envio para a API
                var ser = new JavaScriptSerializer();
                // Raises the serializer limit so large request bodies are not rejected; the
                // default limit is far smaller.
                ser.MaxJsonLength = 500000000;

                // Objeto de conteúdo a ser enviado
                HttpContent content = null;

                // Caso o Objeto Enviado não seja nulo
                if (pJsonEnvio != null)
                {

                    // Criando o conteúdo do envio
                    content = new StringContent(ser.Serialize(pJsonEnvio), Encoding.UTF8, "application/json");
                    // The serialized body is kept so that ConsumirWebService can log what was
                    // sent.
                    retornoWS.jsonEnvio = await content.ReadAsStringAsync();

                }

                #endregion

                #region Cliente
                // Instância do Client, liberada ao fim do bloco
                using var cliente = new HttpClient() { Timeout = TimeSpan.FromMilliseconds(300000) };
                // Declarando os dados do cabeçalho da requisição
                cliente.DefaultRequestHeaders.Accept.Clear();
                cliente.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

                // Incluindo o token no header
                cliente.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", pToken);
                #endregion
                #region Processamento
                // Realizando a chamada
                var response = await cliente.PostAsync(cUrl, content);
                // The body is read before the status check so it reaches the caller on failure
                // too; the message is filled on every call, success included, so mensagem alone
                // does not signal an error.
                retornoWS.jsonRetorno = await response.Content.ReadAsStringAsync();

                // Caso haja alguma informação no conteúdo retornado como o erro é na página
                if (!string.IsNullOrEmpty(retornoWS.jsonRetorno))
                {
                    // Retornando apenas mensagem do status Code
                    retornoWS.mensagem = string.Format("Não foi possível consumir o Web Service {0}: {1}.", pMetodo, retornoWS.jsonRetorno);
                }
                else
                {
                    // Retornando apenas mensagem do status Code
                    retornoWS.mensagem = string.Format("Não foi possível consumir o Web Service {0}: {1}.", pMetodo, response.RequestMessage);
                }
                #endregion
                // Caso não seja sucesso
                if (!response.IsSuccessStatusCode)
                {
                    // On a non-success status the method returns with erro = true and the response
                    // body in mensagem, without throwing.
                    retornoWS.erro = true;
                    return retornoWS;
                }
                else
                {
                    retornoWS.erro = false;
                }

            }
            catch (Exception ex)
            {

                // Retornando os dados de erro do consumo do WS
                retornoWS.erro = true;
                // Network failures, timeouts and other exceptions are reported through erro and
                // mensagem rather than thrown, so callers must check erro.
                retornoWS.mensagem = string.Format("Message: {0}," + Environment.NewLine + " InnerException: {1}," + Environment.NewLine + " StackTrace: {2}.", ex.Message, ex.InnerException, ex.StackTrace);

            }

            // Retornando o Resultado
            return retornoWS;

        }
        #endregion
        /// <summary>
        /// Construtor da classe
        /// </summary>
        /// <param name="plog">Log</param>
        /// <param name="pEventoWindowsLog">Evento arquivado no log do Windows</param>
        /// <param name="pEventoWindowsFonte">Local de origem do evento</param>
        public TicketLog(Repositorio.Services.Maintenance.LogIncluir plog, string pEventoWindowsLog, string pEventoWindowsFonte)
        {
            this.log = plog;
            EventoWindowsLog = pEventoWindowsLog;
            EventoWindowsFonte = pEventoWindowsFonte;
        }


        /// <summary>
        /// Importar Abastecimento
        /// </summary>
        /// 
        public Entidades.IxlaNorWS.IntegracaoAbastecimento.RetornoWS ImportarAbastecimento(Transacao pTransacao, cadastrointegracao pCadastroIntegracao, string pUrl, DateTime pDataInicial, DateTime pDataFinal)
        {
            Entidades.IxlaNorWS.IntegracaoAbastecimento.RetornoWS ret = new Entidades.IxlaNorWS.IntegracaoAbastecimento.RetornoWS();
            fnc_importar_abastecimento_ticketlog returnSPPedido = null;
            try
            {
                string complemento = @"ticketlog-servicos/ebs/transacaoVeiculo/search";
                // Montar objeto de envio
                Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog.EnvImportarAbastecimento envio = MontarEnvio(pCadastroIntegracao, pDataInicial, pDataFinal);
                log.GravarLog(enuTipoLog.Debug, this.ToString() + ".ConsultarAbastecimento", "Buscando abastecimentos TICKETLOG: URL: " + pUrl + "/" + complemento, null, 998, pCadastroIntegracao.id, (int)enumLogFunction.AbastecimentoConsulta);

                // Executar requisição
                Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog.RetImportarAbastecimento retorno = ConsumirWebService(envio, pUrl + "/" + complemento, pCadastroIntegracao.token, "search", pCadastroIntegracao);
                // A null response, a null list or an empty list all leave ret at its defaults, so
                // a day with no transactions returns the same result as a successful import.
                if (retorno != null)
                {
                    if (retorno.transacoes != null)
                    {
                        if (retorno.transacoes.Count > 0)
                        {
                            log.GravarLog(enuTipoLog.Debug, this.ToString() + ".ConsultarAbastecimento", retorno.transacoes.Count.ToString() + " abastecimentos encontrados.", null, 998, pCadastroIntegracao.id, (int)enumLogFunction.AbastecimentoConsulta);
                            // Each transaction goes through the import routine on the caller's
                            // transaction context, so committing or rolling back is left to the
                            // owner of pTransacao.
                            foreach (Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog.Transacao item in retorno.transacoes)
                            {
                                // Evento importar_abastecimento_ticketlog
                                returnSPPedido = new fnc_importar_abastecimento_ticketlogFuncao(pTransacao.getContext()).Executar
                                    (
                                        transportadora: "", 
                                        posto: "", 
                                        cnpjestabelecimento: item.cnpjEstabelecimento, 
                                        datatransacao: Convert.ToDateTime(item.dataTransacao),
                                        placa: item.placa,
                                        docidentificador: "",
                                        idcliente: "",
                                        idpedido: null,
                                        idrecibo: null,
                                        idsituacao: null,
                                        codigotransacao: item.codigoTransacao,
                                        dataimportacao: DateTime.Now,
                                        valorlitro: item.valorLitro,
                                        litros: item.litros,
                                        valortransacao: item.valorTransacao,
                                        observacao: "{\"tipoproduto\" : \"" + pCadastroIntegracao.abastecimentotipoproduto.ToString() + "\"}"
                                    );
                                // Caso tenha ocorrido algum erro
                                if (returnSPPedido.erro == true)
                                {
                                    // A failing item does not stop the loop; ret keeps only the
                                    // message of the last failing item, while each failure is
                                    // logged with its own transaction code.
                                    ret.erro = true;
                                    ret.mensagem = returnSPPedido.mensagem;
                                    log.GravarLog(enuTipoLog.Warning, this.ToString() + ".ConsultarAbastecimento", "Código transação: " + item.codigoTransacao.ToString()  + " - Mensagem: " + returnSPPedido.mensagem, null, 998, pCadastroIntegracao.id, (int)enumLogFunction.AbastecimentoConsulta);
                                }
                                else
                                {
                                    log.GravarLog(enuTipoLog.Debug, this.ToString() + ".ConsultarAbastecimento", "Abastecimento importado: Código transação: " + item.codigoTransacao.ToString(), null, 998, pCadastroIntegracao.id, (int)enumLogFunction.AbastecimentoConsulta);
                                }
                            }
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                // Registrar o erro no Log
                log.GravarLog(enuTipoLog.Error, this.ToString() + ".ConsultarAbastecimento", ex.Message, null, 998, pCadastroIntegracao.id, (int)enumLogFunction.AbastecimentoConsulta);
                // Retornando os dados de erro
                ret.erro = true;
                // On any exception, including one thrown by ConsumirWebService on an HTTP failure,
                // the import stops at that point; transactions already stored by earlier loop
                // passes are kept.
                ret.mensagem = string.Format("Message: {0};\r\n InnerException: {1};\r\n StackTrace: {2};", ex.Message, ex.InnerException, ex.StackTrace);
                return ret;

            }
            // Retornar Resposta
            return ret;
        }
        /// <summary>
        /// Montar Objeto de Envio
        /// </summary>
        /// <param name="pCadastroIntegracao"></param>
        /// <param name="pDataInicial"></param>
        /// <param name="pDataFinal"></param>
        /// <returns></returns>
        public Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog.EnvImportarAbastecimento MontarEnvio(cadastrointegracao pCadastroIntegracao, DateTime pDataInicial, DateTime pDataFinal)
        {
            // Montar objeto de envio
            CultureInfo provider;
            provider = new CultureInfo("pt-BR");

            Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog.EnvImportarAbastecimento envio = new Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog.EnvImportarAbastecimento();
            // Código do cliente
            envio.codigoCliente = Convert.ToInt32(pCadastroIntegracao.codigotransportadora);
            // Código do tipo cartão O código (4) representa cartão no modo de pagamento Via Crédito (Vale eletrônico)
            envio.codigoTipoCartao = 4;
            // Data Transação inicial
            envio.dataTransacaoInicial = pDataInicial.ToString("yyyy-MM-ddTHH:mm:ss", provider); 
            // Data transação final
            envio.dataTransacaoFinal = pDataFinal.ToString("yyyy-MM-ddT23:59:00", provider);
            // The values "V" and "T" are fixed for every request and are not taken from the
            // integration record.
            envio.considerarTransacao = "V";
            envio.ordem = "T";
            // Se O parâmetro validacao estiver preenchido com N, a pesquisa será executada apenas nas tabelas históricas, sem executar as validações de usuário. 
            envio.validacao = "N";
            // Tipo de combustível
            envio.codigoTipoCombustivel = pCadastroIntegracao.abastecimentotipoproduto; // 1 - Gasolina / 2 - Diesel comum / 3 - Álcool / 5 - Diesel S500 / 6 - Diesel S10

            return envio;
        }



        private Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog.RetImportarAbastecimento ConsumirWebService(object pJsonEnvio, string pUrl, string pToken, string pMetodo, cadastrointegracao pCadastroIntegracao)
        {
            // Criando o Retorno do WS
            Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog.RetImportarAbastecimento retorno = new Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog.RetImportarAbastecimento();
            // Executar a chamada AWAIT
            Task<RetConsumoWS> vTask = ConsumirWS(pJsonEnvio, pMetodo, pToken, pUrl);
            // Blocks by spinning on the current thread until the request finishes; Result is read
            // only after IsCompleted is true, so it never blocks here, but a thread is busy for
            // the whole call, which can last up to the five-minute HttpClient timeout.
            do { } while (vTask.IsCompleted == false);
            // The request and response bodies are both logged in full at Debug level, so log size
            // grows with the number of transactions returned.
            log.GravarLog(enuTipoLog.Debug, this.ToString() + ".ConsultarAbastecimento", "Consumo de WebService: Json de envio: " + vTask.Result.jsonEnvio, null, 998, pCadastroIntegracao.id, (int)enumLogFunction.AbastecimentoConsulta);
            log.GravarLog(enuTipoLog.Debug, this.ToString() + ".ConsultarAbastecimento", "Consumo de WebService: Json de retorno: " + vTask.Result.jsonRetorno, null, 998, pCadastroIntegracao.id, (int)enumLogFunction.AbastecimentoConsulta);

            // Convertendo o JSON no objeto complexo para envio para a API
            var ser = new JavaScriptSerializer();
            // Definição do tamanho máximo para receber um JSON de retorno
            ser.MaxJsonLength = 500000000;
            // A failed call is turned into an exception so that ImportarAbastecimento logs it as
            // an error and returns erro = true.
            if (vTask.Result != null)
            {
                // Caso ocorra algum erro
                if (vTask.Result.erro)
                {
                    // Gerar Log de Erro
                    throw new Exception("Processo Abortado!" + vTask.Result.mensagem);
                }
                else
                {
                    // Serializar o retorno em objeto complexo
                    retorno = ser.Deserialize<Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog.RetImportarAbastecimento>(vTask.Result.jsonRetorno);
                    return retorno;
                }
            }
            else
            {
                // Retornar vazio
                return null;
            }
        }

    }
}
