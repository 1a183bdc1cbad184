using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Npgsql;
using Repositorio.Services.Maintenance.Enums;

namespace Repositorio.Services.Maintenance
{
    /// <summary>
    /// Writes the services' log rows to the table logservico, each through a connection of its own so
    /// that a rollback of the caller's transaction keeps them. Debug, Error and Warning rows and the
    /// SQL text (GravaLog) are written only when their switch is on; Info rows always.
    /// </summary>
    public class LogIncluir
    {
        private readonly enuCodigoServico CodigoServico;
        private readonly string EventoWindowsLog;
        private readonly string EventoWindowsFonte;
        private readonly string ConnectionString;
        private readonly bool GravarBanco;
        private readonly bool LogDebug, LogError, LogWarning, LogSQL;

        /// <param name="pConnectionString">Database of the log; null for "ConnDB" of the host's configuration.</param>
        /// <param name="pGravarBanco">Rows go to the table; otherwise to System.Diagnostics.Trace.</param>
        public LogIncluir(enuCodigoServico pCodigoServico, string pEventoWindowsLog, string pEventoWindowsFonte, string pConnectionString, bool pGravarBanco,
            bool pLogDebug, bool pLogError, bool pLogWarning, bool pLogSQL)
        {
            CodigoServico = pCodigoServico;
            EventoWindowsLog = pEventoWindowsLog;
            EventoWindowsFonte = pEventoWindowsFonte;
            ConnectionString = pConnectionString;
            GravarBanco = pGravarBanco;
            LogDebug = pLogDebug;
            LogError = pLogError;
            LogWarning = pLogWarning;
            LogSQL = pLogSQL;
        }

        /// <summary>The text of an SQL command, written only when the SQL switch is on.</summary>
        public void GravaLog(string texto)
        {
            if (LogSQL)
                Gravar(enuTipoLog.Debug, true, ("rotina", "SQL"), ("mensagem", texto));
        }

        public void GravarLog(enuTipoLog tipoLog, string rotina, string mensagem = null, string complemento = null, int? tipodocumento = null,
            int? grupo = null, int? empresa = null, int? filial = null, int? unidade = null, int? diferenciadornumero = null, int? serie = null,
            long? numero = null, string cnpjcpfcodigo = null, long? iddocumento = null, string chaveacesso = null, long? idlote = null,
            Exception excecao = null, string eventoWindowsLog = null, string eventoWindowsFonte = null, int? usuario = null)
        {
            Gravar(tipoLog, false, ("rotina", rotina), ("mensagem", mensagem), ("complemento", complemento), ("tipodocumento", tipodocumento),
                ("grupo", grupo), ("empresa", empresa), ("filial", filial), ("unidade", unidade), ("diferenciadornumero", diferenciadornumero),
                ("serie", serie), ("numero", numero), ("cnpjcpfcodigo", cnpjcpfcodigo), ("iddocumento", iddocumento), ("chaveacesso", chaveacesso),
                ("idlote", idlote), ("excecao", excecao?.ToString()), ("eventolog", eventoWindowsLog ?? EventoWindowsLog),
                ("eventofonte", eventoWindowsFonte ?? EventoWindowsFonte), ("usuario", usuario));
        }

        /// <param name="detalharExcecao">The row keeps the whole exception (stack trace included), not just its message.</param>
        public void GravarLog(enuTipoLog tipoLog, string rotina, Exception excecao, bool detalharExcecao, string eventoWindowsLog, string eventoWindowsFonte)
        {
            Gravar(tipoLog, false, ("rotina", rotina), ("mensagem", excecao.Message), ("excecao", detalharExcecao ? excecao.ToString() : null),
                ("eventolog", eventoWindowsLog), ("eventofonte", eventoWindowsFonte));
        }

        /// <summary>A row of an integration (cadastrointegracao.id) and one of its functions.</summary>
        public void GravarLog(enuTipoLog tipoLog, string rotina, string mensagem, string complemento, int tipodocumento, long idCadastroIntegracao, int funcao)
        {
            Gravar(tipoLog, false, ("rotina", rotina), ("mensagem", mensagem), ("complemento", complemento), ("tipodocumento", tipodocumento),
                ("idcadastrointegracao", idCadastroIntegracao), ("funcao", funcao));
        }

        /// <summary>A row of the automatic emission of documents (tipoLog is an enuTipoLog value).</summary>
        public void GravarLogDocumentoAutomatico(int tipoLog, int codigoServico, int iddocumento, enuRotinaEmissaoAutomatica rotinaEmissao, string rotina,
            string mensagem, int usuario, int? tipodocumento, int? grupo, int? empresa, int? filial, int? unidade, int? diferenciadornumero, int? serie,
            long? numero, string uf = null)
        {
            Gravar((enuTipoLog)tipoLog, false, ("codigoservico", codigoServico), ("iddocumento", iddocumento), ("rotinaemissao", (int)rotinaEmissao),
                ("rotina", rotina), ("mensagem", mensagem), ("usuario", usuario), ("tipodocumento", tipodocumento), ("grupo", grupo), ("empresa", empresa),
                ("filial", filial), ("unidade", unidade), ("diferenciadornumero", diferenciadornumero), ("serie", serie), ("numero", numero),
                ("cnpjcpfcodigo", uf));
        }

        private void Gravar(enuTipoLog tipoLog, bool sql, params (string coluna, object valor)[] campos)
        {
            if (!sql && (tipoLog == enuTipoLog.Debug && !LogDebug || tipoLog == enuTipoLog.Error && !LogError || tipoLog == enuTipoLog.Warning && !LogWarning))
                return;
            var colunas = campos.Where(c => c.valor != null).ToList();
            if (!colunas.Any(c => c.coluna == "codigoservico"))
                colunas.Add(("codigoservico", (int)CodigoServico));
            colunas.Add(("tipolog", (int)tipoLog));
            try
            {
                if (!GravarBanco)
                {
                    Trace.WriteLine(string.Join("; ", colunas.Select(c => c.coluna + ": " + c.valor)));
                    return;
                }
                using (var conexao = new NpgsqlConnection(Parametros.Conexao(ConnectionString)))
                using (var comando = new NpgsqlCommand(string.Format("insert into logservico ({0}) values ({1})",
                    string.Join(", ", colunas.Select(c => c.coluna)), string.Join(", ", colunas.Select(c => "@" + c.coluna))), conexao))
                {
                    foreach (var c in colunas)
                        comando.Parameters.AddWithValue(c.coluna, c.valor);
                    conexao.Open();
                    comando.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // A failing log must not end the service's work.
                Trace.WriteLine("LogIncluir: " + ex.Message);
            }
        }
    }
}
