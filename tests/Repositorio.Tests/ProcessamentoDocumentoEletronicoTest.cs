using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Npgsql;
using Stubs;
using Xunit;

namespace Repositorio.Tests
{
    /// <summary>
    /// S8: ProcessarLotes sends the batches waiting in the database through the company web service's
    /// stand-in, started at the address of the IxlaNorWS service's parameters.
    /// </summary>
    public class ProcessamentoDocumentoEletronicoTest : IClassFixture<CertificadosCTe>, IDisposable
    {
        private readonly CertificadosCTe certificados;
        private readonly WebServiceEmpresa servico;
        private readonly long ultimoLog;

        public ProcessamentoDocumentoEletronicoTest(CertificadosCTe certificados)
        {
            this.certificados = certificados;
            Banco.Executar("delete from documentoeletronicolote_documento; delete from documentoeletronicolote; delete from averbacaoseguro; delete from empresa_configuracao; " +
                "insert into empresa_configuracao values (1, 1, 'CHAVE-WS')");
            ultimoLog = (long)Banco.Valor("select coalesce(max(id), 0) from logservico");
            var url = (string)Banco.Valor("select valorparametro from gerenciamentoservico_parametro where codigoservico = 2 and nomeparametro = 'UrlWebService'");
            servico = new WebServiceEmpresa(new Uri(url).Port);
        }

        public void Dispose() => servico.Dispose();

        /// <summary>
        /// S8 end to end: a CT-e 4.00 batch of the CT-e tests' certified company goes through the
        /// stand-in to CTe and the tax authority's stand-in, is authorized, and its document's
        /// insurance is endorsed.
        /// </summary>
        [Fact]
        public void S8_LoteCTeAutorizadoEAverbado() => ComLoteCTe(() =>
        {
            Processar();
            Assert.Equal(3, Banco.Valor("select situacao from documentoeletronicolote_documento"));
            Assert.Contains("3 Repositorio.Services.Averbacao.Averbacao.AverbarDocumento: Documento averbado: sequência 40.", Log());
            Assert.Equal(2, Tentativas());
        });

        /// <summary>
        /// The event batch (143) of a cancellation of the authorized CT-e goes through the stand-in to
        /// CTe.EnviarLoteEvento: the tax authority registers it and the CT-e is cancelled.
        /// </summary>
        [Fact]
        public void S8_LoteDeEventoCancelaOCTe() => ComLoteCTe(() =>
        {
            Processar();
            Banco.Executar("select * from fnc_documentoeletronicoeventoregistrado_processar('I', 6, 1, 1, 1, 1, 0, 1, 7, @cnpj::varchar, 2, 5, 110111, 'Carga nao embarcada pelo cliente', 5, null, null, null, null, null, null)",
                new NpgsqlParameter("cnpj", Cnpj));
            Processar();
            Assert.Equal(5, Banco.Valor("select situacaocte from conhecimento"));
            Assert.Matches(@"3 \S+\.processarLote: Retorno do EDIWS [^\n]*,143,\d+\): \n135 - Evento registrado", Log());
            Assert.DoesNotContain("Url WebService", Log());
        });

        private const string Cnpj = "11222333000181";

        /// <summary>
        /// Runs acao on a CT-e 4.00 batch of the CT-e tests' certified company, with the tax
        /// authority's stand-in on 58091 and the company web service's in a process of its own
        /// (under Mono, CTe in the test runner's domain empties its configuration).
        /// </summary>
        private void ComLoteCTe(Action acao)
        {
            servico.Dispose();
            var stubs = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Stubs.exe");
            using (SefazCTe.Iniciar(58091))
            using (var empresa = Process.Start(new ProcessStartInfo("mono", $"\"{stubs}\" empresa 58090") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true }))
            {
                empresa.StandardOutput.ReadLine();
                const string chave = "432405" + Cnpj + "57001" + "000000007" + "1" + "1234567" + "8" + "0";
                Banco.Executar("delete from documentoeletronicoeventoregistrado; delete from conhecimento; delete from empresa_documentoeletronico; delete from estado_parametrodocumentoeletronico; delete from estado; " +
                    "insert into estado values (43, 'RS'); insert into empresa_documentoeletronico (grupo, empresa, numeroserialcertificadodigital, uf, cnpj, razaosocial) values (1, 1, @serial, 'RS', @cnpj, 'Transportes Teste'); " +
                    "insert into estado_parametrodocumentoeletronico select 'BRA', 'RS', 6, s, '4.00', null, 'http://127.0.0.1:58091/cte/' || s from unnest(array[1, 59, 13, 15]) s; " +
                    "insert into documentoeletronicolote (grupo, empresa, uf, tipodocumento, numerolote, filial, unidade, usuario, versaolayout) values (1, 1, 'RS', 6, 7, 1, 1, 5, '4.00'); " +
                    "insert into conhecimento (grupo, empresa, filial, unidade, diferenciadornumero, serie, numero, chaveacessocte, situacaocte, dtemissao, cfop, naturezaoperacao, valortotal) " +
                    "values (1, 1, 1, 1, 0, 1, 7, @chave, 1, now(), 5353, 'Prestacao de servico de transporte', 150.00); " +
                    "insert into documentoeletronicolote_documento values (1, 1, 'RS', 6, 7, 1, 1, 1, 0, 1, 7, @cnpj, now(), @chave); " +
                    "insert into averbacaoseguro values (40, 1, 1, 6, 1, 1, 1, 1, 0, 1, 7)",
                    new NpgsqlParameter("serial", certificados.SerialValido), new NpgsqlParameter("cnpj", Cnpj), new NpgsqlParameter("chave", chave));
                acao();
                empresa.StandardInput.WriteLine();
                empresa.WaitForExit();
            }
        }

        private static void Lote(int empresa, int tipodocumento, string versaolayout)
        {
            Banco.Executar("insert into documentoeletronicolote (grupo, empresa, uf, tipodocumento, numerolote, filial, unidade, usuario, versaolayout, dtinc) " +
                "values (1, @empresa, 'SP', @tipodocumento, 7, 1, 1, 5, @versaolayout, now())", new NpgsqlParameter("empresa", empresa),
                new NpgsqlParameter("tipodocumento", tipodocumento), new NpgsqlParameter("versaolayout", versaolayout));
        }

        /// <summary>
        /// Runs the public start through the example program, in a process of its own: under Mono a
        /// SOAP client built inside the test runner's application domain empties its configuration.
        /// </summary>
        private static void Processar()
        {
            var exemplo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../examples/ProcessarLotes/bin/Debug/net48/ProcessarLotes.exe");
            using (var processo = Process.Start(new ProcessStartInfo("mono", "\"" + exemplo + "\"") { UseShellExecute = false }))
            {
                processo.WaitForExit();
                Assert.Equal(0, processo.ExitCode);
            }
        }

        private int Tentativas() => (int)Banco.Valor("select qtdtentativas from documentoeletronicolote");

        /// <summary>Log rows written since the test began, one "tipolog rotina: mensagem" per line.</summary>
        private string Log() => (string)Banco.Valor("select string_agg(tipolog || ' ' || rotina || ': ' || coalesce(mensagem, ''), E'\\n' order by id) from logservico where id > @id",
            new NpgsqlParameter("id", ultimoLog));

        [Fact]
        public void LoteNFSeSegueParaOEndpointREST()
        {
            Lote(1, 10, "1.00");
            Processar();
            Assert.Equal(new[] { "EDIWS.svc/EnviarLoteDocumentoEletronicoLote/CHAVE-WS/1/1/SP/10/7" }, servico.Recebidos.ToArray());
            Assert.Contains("3 Repositorio.Services.ProcessamentoDocumentoEletronico.ProcessamentoDocumentoEletronico.processarLote: Retorno do EDIWS", Log());
            Assert.Contains("Lote 7 recebido.", Log());
            Assert.Equal(1, Tentativas());
        }

        [Fact]
        public void LoteRecusadoContaTentativaEAvisa()
        {
            Lote(1, 1, "4.00");
            Processar();
            Assert.Contains("2 Repositorio.Services.ProcessamentoDocumentoEletronico.ProcessamentoDocumentoEletronico.processarLote: Retorno do EDIWS", Log());
            Assert.Contains("Tipo de documento não atendido por este serviço.", Log());
            Assert.Equal(1, Tentativas());
        }

        [Fact]
        public void EmpresaSemConfiguracaoNaoEnvia()
        {
            Lote(2, 10, "1.00");
            Processar();
            Assert.Empty(servico.Recebidos);
            Assert.Contains("1 Repositorio.Services.ProcessamentoDocumentoEletronico.ProcessamentoDocumentoEletronico.processarLote: Grupo: 1, Empresa: 2 não possui configuração definida.", Log());
            Assert.Equal(0, Tentativas());
        }
    }
}
