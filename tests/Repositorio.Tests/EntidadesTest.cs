/*
 * Checks three entity readers: the edi2010 fixed-position reader over a UTF-8 stream that starts
 * with a byte-order mark, a TRetCTe round trip through a temporary file and through a string, and
 * predocCTe deserialization of a number above 255 and a leading-zero IE. Each test builds its
 * input in memory and asserts on the parsed fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using Repositorio.Entidades.IxlaNorWS.AvaImportacao.ImportacaoNotfisXML;
using Repositorio.Entidades.IxlaNorWS.DratevioVirtual2.CTe.v400;
using Repositorio.Entidades.Repositorios;
using Xunit;

namespace Repositorio.Tests
{
    public class EntidadesTest
    {
        // 01: invoice number at 27-35 and due date at 36-43; 02: plate at 3-9; 03: issue date at
        // 3-16 and amount with two decimals at 29-41.
        static readonly string[] Linhas =
        {
            "00" + new string(' ', 40),
            "01" + new string('0', 24) + "000001234" + "20240131" + new string(' ', 10),
            "02ABC-123" + new string(' ', 20),
            "03" + "20240115083000" + new string('0', 12) + "0000000001250",
            "03" + "20240116093000" + new string('0', 12) + "0000000000990",
            "01" + new string('0', 24) + "000005678" + "20240229" + new string(' ', 10),
            "02XYZ9876" + new string(' ', 20),
            "03" + "20240201120000" + new string('0', 12) + "0000000010000",
            "99" + new string(' ', 40),
        };

        [Fact]
        public void Edi2010_LeIdentificacaoEPreNotasDeUmArquivoComBom()
        {
            // The byte-order mark goes before the joined lines, and lines are separated by "\r\n".
            // StreamReader detects the mark by default, so the first record still starts with
            // "00".
            var arquivo = new MemoryStream(new UTF8Encoding(true).GetPreamble()
                .Concat(Encoding.UTF8.GetBytes(string.Join("\r\n", Linhas))).ToArray());
            using (var leitor = new StreamReader(arquivo))
            {
                var edi = new edi2010();

                // Identification must be read first. It returns the first 01 record, and
                // trataArquivo is then called on the same reader.
                Assert.Equal(Linhas[1], edi.retornoIdentificacaoIntercambio(leitor));
                var notas = edi.trataArquivo(leitor);

                Assert.Equal(3, notas.Count);
                // There is one note per 03 record, each taking its number from the 01 record above
                // it. The first two notes fall under 000001234 and the third under 000005678.
                Assert.Equal(new[] { 1234, 1234, 5678 }, notas.ConvertAll(n => n.numero));
                // The plate "ABC-123" read at positions 3-9 comes back as "ABC123", so the hyphen
                // is dropped.
                Assert.Equal(new[] { "ABC123", "ABC123", "XYZ9876" }, notas.ConvertAll(n => n.veiculo));
                // The amount field carries two implied decimals: 0000000001250 gives 12.50 and
                // 0000000010000 gives 100.
                Assert.Equal(new[] { 12.50m, 9.90m, 100m }, notas.ConvertAll(n => n.valortotal));
                Assert.Equal(new DateTime(2024, 1, 31), notas[1].dtvencimento);
                // The third note's issue date 20240201120000 is read as year, month, day, hour,
                // minute and second, giving 12:00:00.
                Assert.Equal(new DateTime(2024, 2, 1, 12, 0, 0), notas[2].dtemissao);
            }
        }

        [Fact]
        public void TRetCTe_GravaELeORetornoComProtocolo()
        {
            // infProt is filled in on the next lines without being assigned, so the test relies on
            // TProtCTe creating it.
            var retorno = new TRetCTe { versao = "4.00", tpAmb = TAmb.Item2, cUF = TCodUfIBGE.Item35, cStat = "100", xMotivo = "Autorizado o uso do CT-e", protCTe = new TProtCTe { versao = "4.00" } };
            retorno.protCTe.infProt.chCTe = "35240112345678000199570010000000011000000010";
            retorno.protCTe.infProt.nProt = "135240000000001";
            retorno.protCTe.infProt.digVal = new byte[] { 1, 2, 3 };
            var arquivo = Path.GetTempFileName();
            try
            {
                // Serialize must produce XML on a single line, with no line feed.
                Assert.DoesNotContain("\n", retorno.Serialize());
                retorno.SaveToFile(arquivo);

                // LoadFromFile reports failure through its return value and the out exception,
                // whose message becomes the assertion text.
                Assert.True(TRetCTe.LoadFromFile(arquivo, out TRetCTe lido, out Exception erro), erro?.Message);
                Assert.Equal(TCodUfIBGE.Item35, lido.cUF);
                Assert.Equal(TAmb.Item2, lido.tpAmb);
                Assert.Equal("135240000000001", lido.protCTe.infProt.nProt);
                Assert.Equal(new byte[] { 1, 2, 3 }, lido.protCTe.infProt.digVal);
                Assert.True(TRetCTe.Deserialize(retorno.Serialize(), out TRetCTe deTexto, out erro));
                Assert.Equal(retorno.protCTe.infProt.chCTe, deTexto.protCTe.infProt.chCTe);
            }
            finally
            {
                // The file from GetTempFileName is deleted even when an assertion fails.
                File.Delete(arquivo);
            }
        }

        [Fact]
        public void PredocCTe_LeNumeroAcimaDe255EInscricaoEstadualComZeroAEsquerda()
        {
            // Numero 1234 must be read as uint 1234, and the IE must stay a string that keeps its
            // leading zero.
            var predoc = predocCTe.Deserialize("<predocCTe><Ide><Numero>1234</Numero></Ide><Emit><CNPJ>11111111000111</CNPJ><IE>0123456789012</IE></Emit></predocCTe>");
            Assert.Equal(1234u, predoc.Ide.Numero);
            Assert.Equal("0123456789012", predoc.Emit.IE);
        }
    }
}
