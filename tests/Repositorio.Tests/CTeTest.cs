using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Npgsql;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Funcoes;
using Repositorio.DAL.Repositorios;
using Repositorio.Entidades.Funcoes;
using Repositorio.Services.IxlaNorWS.DratevioVirtual2.CTe.v400;
using Repositorio.Services.Maintenance;
using Repositorio.Services.Maintenance.Enums;
using Repositorio.Services.WS.Drateviovirtual2;
using Stubs;
using Xunit;

namespace Repositorio.Tests
{
    /// <summary>
    /// Two test certificates in the current user's store, made with openssl: a valid one, and one
    /// whose stored private key is the other's, so that what it signs does not verify.
    /// </summary>
    public class CertificadosCTe
    {
        public string SerialValido { get; }
        public string SerialQuebrado { get; }

        public CertificadosCTe()
        {
            // A new folder per run, so the fixed file names a and b never meet files left by an
            // earlier run.
            string pasta = Path.Combine(Path.GetTempPath(), "cte-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(pasta);
            foreach (var nome in new[] { "a", "b" })
            {
                Openssl(pasta, "req -x509 -newkey rsa:2048 -nodes -keyout " + nome + ".key -out " + nome + ".pem -days 30 -subj /CN=CTe-Teste-" + nome);
                Openssl(pasta, "pkcs12 -export -in " + nome + ".pem -inkey " + nome + ".key -out " + nome + ".pfx -passout pass:t -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1");
            }
            // Exportable is needed so ExportParameters below can read the private key.
            var a = new X509Certificate2(Path.Combine(pasta, "a.pfx"), "t", X509KeyStorageFlags.Exportable);
            var b = new X509Certificate2(Path.Combine(pasta, "b.pfx"), "t", X509KeyStorageFlags.Exportable);
            var chaveA = ((RSA)a.PrivateKey).ExportParameters(true);
            Instalar(a, chaveA);
            // b is stored with its own public key but with a's private key, so CTe signs for
            // company 3 with a key that b's certificate does not match.
            // AssinaturaQuebradaERejeitada expects the resulting 297 rejection.
            Instalar(b, chaveA);
            SerialValido = a.SerialNumber;
            SerialQuebrado = b.SerialNumber;
        }

        private static void Openssl(string pasta, string argumentos)
        {
            // Standard error is drained to the end before WaitForExit so openssl cannot block on a
            // full pipe while the test waits for it to exit.
            using (var p = Process.Start(new ProcessStartInfo("openssl", argumentos) { WorkingDirectory = pasta, UseShellExecute = false, RedirectStandardError = true }))
            {
                p.StandardError.ReadToEnd();
                p.WaitForExit();
            }
        }

        /// <summary>
        /// Mono's store finds a certificate's private key in the key container named by the
        /// upper-case hex SHA-256 of its tbsCertificate (the hash of its signature algorithm).
        /// </summary>
        private static void Instalar(X509Certificate2 certificado, RSAParameters chave)
        {
            byte[] der = certificado.RawData;
            // The DER starts with the Certificate SEQUENCE, and its content starts with the
            // tbsCertificate element. For headers 30 82 .. .. at 0 and 30 82 01 F4 at 4, inicio is
            // 4 and fim is 8 + 500 = 508. The hash then covers the whole tbsCertificate, header
            // included.
            int inicio = Cabecalho(der, 0, out _);
            int fim = Cabecalho(der, inicio, out int tamanho) + tamanho;
            byte[] hash;
            using (var sha = SHA256.Create())
                hash = sha.ComputeHash(der, inicio, fim - inicio);
            // Two upper-case hex digits per byte, so the container name is 64 characters long.
            var csp = new CspParameters { KeyContainerName = string.Concat(hash.Select(x => x.ToString("X2"))) };
            using (var rsa = new RSACryptoServiceProvider(csp))
            {
                // Mono saves the container when PersistKeyInCsp is set, so it is set after the import.
                rsa.ImportParameters(chave);
                rsa.PersistKeyInCsp = true;
            }
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            // Only the DER goes into the store, without the private key, which is reached through
            // the container written above.
            store.Add(new X509Certificate2(der));
            store.Close();
        }

        /// <summary>Position of the content of the DER element at i, and its length.</summary>
        private static int Cabecalho(byte[] der, int i, out int tamanho)
        {
            // der[i] is the tag and der[i+1] the first length byte. Below 0x80 that byte is the
            // length itself. Otherwise its low seven bits count the big-endian length bytes that
            // follow. For 82 03 1A, two bytes give 3 * 256 + 26 = 794, and the content starts at i
            // + 4.
            int n = der[i + 1];
            if (n < 0x80) { tamanho = n; return i + 2; }
            tamanho = 0;
            for (int k = 0; k < (n & 0x7f); k++)
                tamanho = tamanho * 256 + der[i + 2 + k];
            return i + 2 + (n & 0x7f);
        }
    }

    /// <summary>
    /// S3 to S7: CTe against the tax authority's stand-in (SefazCTe) on a loopback port whose URLs
    /// the test writes in estado_parametrodocumentoeletronico. Empresa 1 has the valid certificate,
    /// 2 none, 3 the broken one.
    /// </summary>
    public class CTeTest : IClassFixture<CertificadosCTe>, IDisposable
    {
        /// <summary>
        /// The same CNPJ is used for every company row and inside every access key built by Chave.
        /// </summary>
        private const string Cnpj = "11222333000181";
        private readonly IDisposable sefaz;
        private readonly LogIncluir log = new LogIncluir(enuCodigoServico.IxlaNorWS, "Application", "Teste", null, false, false, true, true, false);
        private readonly CTe cte = new CTe(null, "Application", "Teste");

        public CTeTest(CertificadosCTe certificados)
        {
            // Port 0 makes the system pick a free port. The listener is stopped again so that
            // SefazCTe can bind that port.
            var livre = new TcpListener(IPAddress.Loopback, 0);
            livre.Start();
            int porta = ((IPEndPoint)livre.LocalEndpoint).Port;
            livre.Stop();
            sefaz = SefazCTe.Iniciar(porta);
            Banco.Executar("delete from xmldocumentoeletronicolote; delete from xmldocumentoeletronicolote_documento; delete from xmldocumentoeletronicocancelamento; " +
                "delete from documentoeletronicoeventoregistrado; delete from documentoeletronicolote_documento; delete from documentoeletronicolote; delete from conhecimento; " +
                "delete from empresa_documentoeletronico; delete from estado_parametrodocumentoeletronico; delete from estado; insert into estado values (43, 'RS'); " +
                "insert into empresa_documentoeletronico (grupo, empresa, numeroserialcertificadodigital, uf, cnpj, razaosocial) values " +
                "(1, 1, @valido, 'RS', @cnpj, 'Transportes Teste'), (1, 2, null, 'RS', @cnpj, 'Sem Certificado'), (1, 3, @quebrado, 'RS', @cnpj, 'Certificado Quebrado'); " +
                "insert into estado_parametrodocumentoeletronico select 'BRA', 'RS', 6, s, '4.00', null, @url || s from unnest(array[1, 59, 13, 15]) s",
                new NpgsqlParameter("valido", certificados.SerialValido), new NpgsqlParameter("quebrado", certificados.SerialQuebrado),
                new NpgsqlParameter("cnpj", Cnpj), new NpgsqlParameter("url", "http://127.0.0.1:" + porta + "/cte/"));
        }

        public void Dispose() => sefaz.Dispose();

        /// <summary>
        /// The key is 6 + 14 + 5 + 9 + 1 + 7 + 1 + 1 = 44 digits. Only the nine digits from numero
        /// vary: batch 101 gives ...57001000000101.... The leading 43 matches the estado row
        /// inserted above.
        /// </summary>
        private static string Chave(int numero) => "432405" + Cnpj + "57001" + numero.ToString("000000000") + "1" + "1234567" + "8" + "0";

        /// <summary>A CT-e of the company in batch numero (documentos times), situation situacaocte.</summary>
        private static void Lote(int empresa, int numero, int documentos = 1, int situacaocte = 1)
        {
            // The batch, the conhecimento and the key all share numero. generate_series adds one
            // batch row per document, all with the same key. With documentos 0 it yields no rows,
            // so the batch stays empty.
            Banco.Executar("insert into documentoeletronicolote (grupo, empresa, uf, tipodocumento, numerolote, filial, unidade, usuario, versaolayout) values (1, @empresa, 'RS', 6, @numero, 1, 1, 5, '4.00'); " +
                "insert into conhecimento (grupo, empresa, filial, unidade, diferenciadornumero, serie, numero, chaveacessocte, situacaocte, dtemissao, cfop, naturezaoperacao, valortotal) " +
                "values (1, @empresa, 1, 1, 0, 1, @numero, @chave, @situacao, now(), 5353, 'Prestacao de servico de transporte', 150.00); " +
                "insert into documentoeletronicolote_documento select 1, @empresa, 'RS', 6, @numero, s, 1, 1, 0, 1, @numero, @cnpj, now(), @chave from generate_series(1, @documentos) s",
                new NpgsqlParameter("empresa", empresa), new NpgsqlParameter("numero", numero), new NpgsqlParameter("chave", Chave(numero)),
                new NpgsqlParameter("situacao", situacaocte), new NpgsqlParameter("cnpj", Cnpj), new NpgsqlParameter("documentos", documentos));
        }

        /// <summary>
        /// Commit runs only when acao returns. If it throws, the Transacao is disposed without
        /// Commit and the exception reaches the test.
        /// </summary>
        private static T Executar<T>(Func<Transacao, T> acao)
        {
            using (var transacao = new Transacao())
            {
                var retorno = acao(transacao);
                transacao.Commit();
                return retorno;
            }
        }

        /// <summary>
        /// The batch is found by company and number alone. First throws when Lote did not insert
        /// it.
        /// </summary>
        private RetornoDrateVioVirtual2 Enviar(int empresa, int numero) => Executar(t => cte.EnviarLoteDocumentoEletronicoLote(t, log, "", 1, empresa, "RS", 6, numero,
            new documentoeletronicoloteRepositorio(t.getContext()).Get(x => x.empresa == empresa && x.numerolote == numero).First()));

        private RetornoDrateVioVirtual2Simples Cancelar(int numero) => Executar(t => cte.CancelamentoDocumentoEletronico(t, log, 6, 1, 1, 1, 1, Cnpj, 0, 1, numero, 5, "Cancelamento por erro de digitacao"));

        private static fnc_documentoeletronicoversaolayout_retornar Layout(Transacao t, int empresa) =>
            new fnc_documentoeletronicoversaolayout_retornarFuncao(t.getContext()).Executar(1, 6, 1, empresa, 1, 1, 1, null, 2, null);

        /// <summary>
        /// The result is boxed. Assert.Equal(3, value) therefore compares it with a boxed int,
        /// which holds only when the column comes back as Int32.
        /// </summary>
        private static object Valor(string sql, int numero) => Banco.Valor(sql, new NpgsqlParameter("numero", numero));

        [Fact]
        public void S3_AutorizaOCTeDoLoteEGuardaOXml()
        {
            Lote(1, 101);
            var retorno = Enviar(1, 101);
            Assert.True(retorno.SituacaoProcessamento == SituacaoProcessamento.Item1, retorno.Mensagem);
            // A message starting with code 100 only comes from SefazCTe's answer. The conhecimento
            // then moves from situation 1, set by Lote, to 3.
            Assert.StartsWith("100 - Autorizado", retorno.Mensagem);
            Assert.Equal(3, Valor("select situacaocte from conhecimento where numero = @numero", 101));
            Assert.NotNull(Valor("select numeroprotocolo from conhecimento where numero = @numero", 101));
            Assert.Contains("<Signature", (string)Valor("select xmlenvio from xmldocumentoeletronicolote where numerolote = @numero", 101));
            Assert.Contains("<cStat>100</cStat>", (string)Valor("select xmlretornoprocessamento from xmldocumentoeletronicolote where numerolote = @numero", 101));
        }

        [Fact]
        public void S4_CancelaOCTeAutorizado()
        {
            Lote(1, 102);
            Enviar(1, 102);
            // Cancelling only works after Enviar has authorized the CT-e.
            // CancelamentoDeCTeNaoAutorizadoERecusadoAntesDeEnviar shows the refusal without it.
            var retorno = Cancelar(102);
            Assert.True(retorno.CodigoRetorno, retorno.DescricaoRetorno);
            Assert.Equal(5, Valor("select situacaocte from conhecimento where numero = @numero and dtcancelamento is not null", 102));
            // Exactly one cancellation XML with a protocol is expected for the key, so a second
            // stored attempt would fail this test.
            Assert.Equal(1L, Banco.Valor("select count(*) from xmldocumentoeletronicocancelamento where numeroprotocolo is not null and chaveacesso = @chave", new NpgsqlParameter("chave", Chave(102))));
        }

        [Fact]
        public void S5_ConsultaOCTeProprioEODeTerceiro()
        {
            Lote(1, 103);
            Enviar(1, 103);
            Cancelar(103);
            var proprio = Executar(t => cte.ConsultarDocumentoEletronico(t, log, 6, 1, 1, 1, 1, false, Chave(103), Layout(t, 1)));
            Assert.False(proprio.erro, proprio.mensagem);
            // After the cancellation the query answer carries cStat 101, while the stored document
            // XML keeps the authorization's cStat 100.
            Assert.Contains("<cStat>101</cStat>", proprio.conteudoxml);
            Assert.Contains("<cStat>100</cStat>", (string)Valor("select xmldocumento from xmldocumentoeletronicolote_documento where numerolote = @numero", 103));
            // With the stored processing return cleared, the query must still succeed. This shows
            // it does not need that column.
            Banco.Executar("update xmldocumentoeletronicolote set xmlretornoprocessamento = null where numerolote = 103");
            var semRetorno = Executar(t => cte.ConsultarDocumentoEletronico(t, log, 6, 1, 1, 1, 1, false, Chave(103), Layout(t, 1)));
            Assert.False(semRetorno.erro, semRetorno.mensagem);

            // The true argument queries a key with no row in the database. The call must not
            // report an error even though the answer carries cStat 217.
            var terceiro = Executar(t => cte.ConsultarDocumentoEletronico(t, log, 6, 1, 1, 1, 1, true, Chave(999), Layout(t, 1)));
            Assert.False(terceiro.erro, terceiro.mensagem);
            Assert.Contains("<cStat>217</cStat>", terceiro.conteudoxml);
        }

        [Fact]
        public void S6_EnviaOEventoRegistradoDoLote()
        {
            Lote(1, 104);
            Enviar(1, 104);
            var retorno = Executar(t =>
            {
                // Registers the event for CT-e 104 through the database function. Its sequencia is
                // then used to find both the batch that holds the event and the event row.
                var registro = new fnc_documentoeletronicoeventoregistrado_processarFuncao(t.getContext()).Executar("I", 6, 1, 1, 1, 1, 0, 1, 104, Cnpj, 2, 5, 110111, "Cancelamento por erro de digitacao", 5, null, null, null, null, null);
                var lote = new documentoeletronicoloteRepositorio(t.getContext()).BuscarLoteEvento(registro.sequencia.Value);
                var evento = new documentoeletronicoeventoregistradoRepositorio(t.getContext()).Get(x => x.sequencia == registro.sequencia.Value).First();
                return cte.EnviarLoteEvento(t, log, "", 1, 1, "RS", lote.tipodocumento, lote.numerolote, lote, evento);
            });
            Assert.True(retorno.SituacaoProcessamento == SituacaoProcessamento.Item1, retorno.Mensagem);
            Assert.StartsWith("135 - Evento registrado", retorno.Mensagem);
            // The event moves the conhecimento to situation 5, as the cancellation in S4 does.
            Assert.Equal(5, Valor("select situacaocte from conhecimento where numero = @numero", 104));
        }

        [Fact]
        public void S7_ConsultaOStatusDoServico()
        {
            // Nothing is seeded. The status query needs only the state parameters written by the
            // constructor.
            var retorno = Executar(t => cte.ConsultarStatusServico(t, log, 6, 1, 1, 1, 1, null, Layout(t, 1)));
            Assert.True(retorno.CodigoRetorno, retorno.DescricaoRetorno);
            Assert.Equal("Servico em Operacao", retorno.DescricaoRetorno);
        }

        [Fact]
        public void LoteSemDocumentoOuComDoisNaoEnvia()
        {
            // Batch 105 has no document row and batch 106 has two. Each is refused with a message,
            // not an exception.
            Lote(1, 105, 0);
            Assert.Contains("Não foi possível obter os dados do lote", Enviar(1, 105).Mensagem);
            Lote(1, 106, 2);
            Assert.Contains("CT-e 4.00 não permite transmissão em lote", Enviar(1, 106).Mensagem);
        }

        [Fact]
        public void EmpresaSemCertificadoNaoEnvia()
        {
            // Company 2 was inserted with a null certificate serial.
            Lote(2, 107);
            var retorno = Enviar(2, 107);
            Assert.Equal(SituacaoProcessamento.Item2, retorno.SituacaoProcessamento);
            Assert.Contains("Certificado digital não defino", retorno.Mensagem);
        }

        [Fact]
        public void AssinaturaQuebradaERejeitada()
        {
            Lote(3, 108);
            var retorno = Enviar(3, 108);
            Assert.StartsWith("297 - Rejeicao: Assinatura", retorno.Mensagem);
            // The rejection leaves the conhecimento in situation 4.
            Assert.Equal(4, Valor("select situacaocte from conhecimento where numero = @numero", 108));
        }

        [Fact]
        public void CancelamentoDeCTeNaoAutorizadoERecusadoAntesDeEnviar()
        {
            // The CT-e stays in situation 1 because it was never sent. The refusal comes before
            // any event row is written.
            Lote(1, 109);
            var retorno = Cancelar(109);
            Assert.False(retorno.CodigoRetorno);
            Assert.Contains("deve estar autorizado", retorno.DescricaoRetorno);
            Assert.Equal(0L, Banco.Valor("select count(*) from documentoeletronicoeventoregistrado"));
        }

        [Fact]
        public void ServicoSemUrlNaoEnvia()
        {
            // Only this test's copy of the row is changed, because the constructor inserts the
            // rows again for the next test.
            Banco.Executar("update estado_parametrodocumentoeletronico set urlwebservicedocumentoeletronicohomologacao = null where servicodocumentoeletronico = 15");
            var retorno = Executar(t => cte.ConsultarStatusServico(t, log, 6, 1, 1, 1, 1, null, Layout(t, 1)));
            Assert.False(retorno.CodigoRetorno);
            Assert.Contains("URL do webservice não localizada", retorno.DescricaoRetorno);
        }
    }
}
