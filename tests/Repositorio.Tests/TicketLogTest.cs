/*
 * Integration tests that run TicketLog.ImportarAbastecimento against a local TicketLogApi on a
 * fixed port, then query abastecimento_ticketlog and logservico to check what was written. xUnit
 * builds a new instance per test, so the constructor clears both tables for integration 777 first
 * and Dispose stops the API afterwards. Tests set up state before calling Importar, either by
 * changing the token or by inserting a row.
 */
using System;
using System.IO;
using Npgsql;
using Repositorio.DAL.Contexto;
using Repositorio.Entidades.Repositorios;
using Repositorio.Services.IxlaNorWS.IntegracaoAbastecimento;
using Repositorio.Services.Maintenance;
using Repositorio.Services.Maintenance.Enums;
using Stubs;
using Xunit;

namespace Repositorio.Tests
{
    /// <summary>
    /// S2 through TicketLog.ImportarAbastecimento against the TicketLog stand-in and its data file: client
    /// 4321, card type 4 and Diesel S10 (6) in March 2024 are the transactions 900001 and 900002.
    /// </summary>
    public class TicketLogTest : IDisposable
    {
        const int Porta = 55431;
        /// <summary>
        /// The API serves transactions read from a JSON file next to the test assembly.
        /// </summary>
        readonly TicketLogApi api = new TicketLogApi(Porta, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ticketlog-transacoes.json"));
        /// <summary>
        /// Instance field, so the token change in one test does not carry over to the next.
        /// </summary>
        readonly cadastrointegracao integracao = new cadastrointegracao { id = 777, token = "dGlja2V0bG9nOnNlbmhh", codigotransportadora = "4321", abastecimentotipoproduto = 6 };

        public TicketLogTest() => Banco.Executar("delete from abastecimento_ticketlog; delete from logservico where idcadastrointegracao = 777");

        public void Dispose() => api.Dispose();

        Entidades.IxlaNorWS.IntegracaoAbastecimento.RetornoWS Importar()
        {
            var log = new LogIncluir(enuCodigoServico.IxlaNorWS, "Application", "TicketLog", null, true, false, true, true, false);
            using (var transacao = new Transacao())
            {
                var ret = new TicketLog(log, "Application", "TicketLog").ImportarAbastecimento(transacao, integracao, "http://127.0.0.1:" + Porta,
                    new DateTime(2024, 3, 1), new DateTime(2024, 3, 31));
                // Committing makes the written rows and log entries visible to the later Banco
                // queries.
                transacao.Commit();
                return ret;
            }
        }

        /// <summary>
        /// string_agg yields null when no rows exist, which the token test relies on; the float8
        /// cast prints 200 rather than 200.0.
        /// </summary>
        static string Importados() => Banco.Valor("select string_agg(codigotransacao || ':' || placa || ':' || litros::float8 || ':' || valortransacao, ' ' order by codigotransacao) from abastecimento_ticketlog") as string;

        [Fact]
        public void ImportaAsTransacoesDoClienteNoPeriodo()
        {
            var ret = Importar();

            Assert.False(ret.erro, ret.mensagem);
            Assert.Equal("900001:ABC1D23:120.5:709.75 900002:XYZ9K87:200:1190.00", Importados());
        }

        [Fact]
        public void TokenRecusadoTerminaEmErroComLog()
        {
            integracao.token = "outro";

            var ret = Importar();

            Assert.True(ret.erro);
            Assert.Contains("Token inválido", ret.mensagem);
            Assert.Null(Importados());
            // Exactly one error entry is expected for the refused token.
            Assert.Equal(1L, Banco.Valor("select count(*) from logservico where idcadastrointegracao = 777 and tipolog = @erro",
                new NpgsqlParameter("erro", (int)enuTipoLog.Error)));
        }

        [Fact]
        public void TransacaoJaImportadaERecusadaEAOutraEGravada()
        {
            Banco.Executar("insert into abastecimento_ticketlog (codigotransacao, placa, litros, valortransacao) values (900001, 'ABC1D23', 120.5, 709.75)");

            var ret = Importar();

            Assert.True(ret.erro);
            Assert.Equal("Transação 900001 já importada.", ret.mensagem);
            // Only one 900001 row is present, so the duplicate was not inserted again, yet 900002
            // was still stored.
            Assert.Equal("900001:ABC1D23:120.5:709.75 900002:XYZ9K87:200:1190.00", Importados());
            Assert.Equal(1L, Banco.Valor("select count(*) from logservico where idcadastrointegracao = 777 and tipolog = @aviso",
                new NpgsqlParameter("aviso", (int)enuTipoLog.Warning)));
        }
    }
}
