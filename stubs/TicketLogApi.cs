// Stand-in for the TicketLog API (a host that these machines lack): serves
// POST ticketlog-servicos/ebs/transacaoVeiculo/search on 127.0.0.1, checks the Basic token and
// answers with the transactions of its data file (ticketlog-transacoes.json) that match the
// request's client, card type, fuel type and date range, in the shape of RetImportarAbastecimento.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web.Script.Serialization;

namespace Stubs
{
    public class TicketLogApi : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string token;
        private readonly List<Dictionary<string, object>> transacoes;

        /// <summary>
        /// The data file holds the token that the API accepts and the transactions it knows, each
        /// with the client and card type it belongs to.
        /// </summary>
        public TicketLogApi(int porta, string arquivoDados)
        {
            var dados = new JavaScriptSerializer().Deserialize<Dictionary<string, object>>(File.ReadAllText(arquivoDados));
            token = (string)dados["token"];
            transacoes = ((ArrayList)dados["transacoes"]).Cast<Dictionary<string, object>>().ToList();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", porta));
            listener.Start();
            Task.Run(() => Atender());
        }

        private void Atender()
        {
            while (listener.IsListening)
            {
                HttpListenerContext contexto;
                try { contexto = listener.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                Responder(contexto);
            }
        }

        private void Responder(HttpListenerContext contexto)
        {
            var ser = new JavaScriptSerializer();
            int status = 200;
            string resposta;
            if (contexto.Request.HttpMethod != "POST" || !contexto.Request.Url.AbsolutePath.EndsWith("/ticketlog-servicos/ebs/transacaoVeiculo/search"))
            {
                status = 404;
                resposta = ser.Serialize(new { sucesso = false, mensagem = "Recurso não encontrado." });
            }
            else if (contexto.Request.Headers["Authorization"] != "Basic " + token)
            {
                status = 401;
                resposta = ser.Serialize(new { sucesso = false, mensagem = "Token inválido." });
            }
            else
            {
                string corpo;
                using (var leitor = new StreamReader(contexto.Request.InputStream, Encoding.UTF8))
                    corpo = leitor.ReadToEnd();
                var entrada = ser.Deserialize<Dictionary<string, object>>(corpo);
                var inicio = DateTime.Parse((string)entrada["dataTransacaoInicial"]);
                var fim = DateTime.Parse((string)entrada["dataTransacaoFinal"]);
                var encontradas = transacoes.Where(t =>
                    Igual(t, entrada, "codigoCliente") && Igual(t, entrada, "codigoTipoCartao") && Igual(t, entrada, "codigoTipoCombustivel")
                    && DateTime.Parse((string)t["dataTransacao"]) >= inicio && DateTime.Parse((string)t["dataTransacao"]) <= fim).ToList();
                resposta = ser.Serialize(new { transacoes = encontradas, entrada, sucesso = true });
            }
            var bytes = Encoding.UTF8.GetBytes(resposta);
            contexto.Response.StatusCode = status;
            contexto.Response.ContentType = "application/json";
            contexto.Response.OutputStream.Write(bytes, 0, bytes.Length);
            contexto.Response.Close();
        }

        /// <summary>
        /// A filter that the request leaves empty matches every transaction.
        /// </summary>
        private static bool Igual(Dictionary<string, object> transacao, Dictionary<string, object> entrada, string campo)
        {
            return !entrada.TryGetValue(campo, out object valor) || valor == null
                || (transacao.TryGetValue(campo, out object proprio) && Convert.ToString(proprio) == Convert.ToString(valor));
        }

        public void Dispose() => listener.Close();
    }
}
