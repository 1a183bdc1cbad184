using System;
using System.IO;
using System.Linq;
using Npgsql;
using Repositorio.Services.IxlaNorWS.ImportacaoNotfisXML;
using Xunit;

namespace Repositorio.Tests
{
    /// <summary>
    /// S1 through AvaImportacao.ExecutarImportacaoNotfisXML against the FTP, FTPS and SFTP servers that
    /// tools/test.sh starts (NOTFIS_* variables). The local folders are those of the code, under the
    /// test assembly's folder.
    /// </summary>
    public class NotfisXmlTest
    {
        static readonly string Pasta = Environment.GetEnvironmentVariable("NOTFIS_PASTA");
        static string Local(string pasta, string arquivo = "") => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, pasta, arquivo);

        public NotfisXmlTest()
        {
            foreach (var pasta in new[] { "ProcessadoNotfisXML", "ErrosNotfisXML", "BaixadosNotfisXML" })
                if (Directory.Exists(Local(pasta))) Directory.Delete(Local(pasta), true);
        }

        /// <summary>An integration and its import, both with the returned id; the integration's grupo is the id too.</summary>
        static long Preparar(int tipointegracao, int ftptipo, int ssl = 0, string porta = "NOTFIS_FTP_PORTA")
        {
            long id = (long)Banco.Valor("select nextval('cadastrointegracao_id_seq')");
            Banco.Executar("insert into cadastrointegracao (id, tipointegracao, grupo, empresa, filial, unidade, ftptipo, ftphabilitarssl, ftpservidor, " +
                "ftpusuario, ftpsenha, ftpcaminhopasta, ftpporta, ftpmodocriptografia) values (@id, @tipo, @id, 1, 1, 1, @ftptipo, @ssl, '127.0.0.1', @usuario, @senha, @pasta, @porta, 1)",
                new NpgsqlParameter("id", id), new NpgsqlParameter("tipo", tipointegracao), new NpgsqlParameter("ftptipo", ftptipo), new NpgsqlParameter("ssl", ssl),
                new NpgsqlParameter("usuario", Environment.GetEnvironmentVariable("NOTFIS_USUARIO")), new NpgsqlParameter("senha", Environment.GetEnvironmentVariable("NOTFIS_SENHA")),
                new NpgsqlParameter("pasta", ftptipo == 2 ? Pasta : "/"), new NpgsqlParameter("porta", Environment.GetEnvironmentVariable(porta) ?? ""));
            Banco.Executar("insert into arquivo.ediimportacao (id, descricao, grupo, empresa, filial, unidade, idcadastrointegracao) values (@id, 'NOTFIS XML', @id, 1, 1, 1, @id)",
                new NpgsqlParameter("id", id));
            return id;
        }

        /// <summary>A pre-CT-e file on the server listing access keys that the database knows (peso 1.5 each).</summary>
        static void PreCte(string arquivo, params string[] chaves)
        {
            foreach (var chave in chaves)
                Banco.Executar("insert into notafiscal_eletronica (chaveacesso, peso, numeronotafiscal, serienotafiscal, modelo) values (@chave, 1.5, 123, '1', '55')",
                    new NpgsqlParameter("chave", chave));
            Arquivo(arquivo, "<Documentos>" + string.Concat(chaves.Select(c => "<Ordem><IDOrdem>1</IDOrdem><Chave>" + c + "</Chave></Ordem>")) + "</Documentos>");
        }

        /// <summary>A pre-CT-e file on the server with the given Documentos element.</summary>
        static void Arquivo(string arquivo, string documentos) =>
            File.WriteAllText(Path.Combine(Pasta, arquivo), "<predocCTe><Emit><CNPJ>11111111000111</CNPJ></Emit><Rem><CNPJ>22222222000122</CNPJ></Rem>" +
                "<Dest><CNPJ>33333333000133</CNPJ></Dest><Toma><CNPJ>22222222000122</CNPJ></Toma><ValorServico><ValorTotal>150.00</ValorTotal>" +
                "<Imp><Detalhes><ValorICMS>18.00</ValorICMS><BaseDeCalculoICMS>150.00</BaseDeCalculoICMS></Detalhes></Imp></ValorServico>" + documentos + "</predocCTe>");

        static string Chave(long id, int n) => (id * 10 + n).ToString().PadLeft(44, '3');

        /// <summary>Notes imported (staged, then processed by the function) for the import: count and total weight.</summary>
        static string NotasImportadas(long id) => (string)Banco.Valor("select count(*) || '/' || coalesce(sum(n.peso), 0) from arquivoedi_documento_nota n " +
            "join arquivoedi_importado a on a.id = n.idarquivoedi_importado join arquivoedi_documento d on d.idarquivoedi_importado = a.id " +
            "where a.idimportacaoedi = @id and a.situacaoimportado = 2 and n.situacaoimportado = 2 and n.chaveacesso is not null", new NpgsqlParameter("id", id));

        [Theory]
        [InlineData(1, 0, "NOTFIS_FTP_PORTA")]
        [InlineData(1, 1, "NOTFIS_FTPS_PORTA")]
        [InlineData(2, 0, "NOTFIS_SFTP_PORTA")]
        public void ImportaOsPreCteDaPastaDaIntegracao(int ftptipo, int ssl, string porta)
        {
            long id = Preparar(40, ftptipo, ssl, porta);
            PreCte(id + "a.xml", Chave(id, 1), Chave(id, 2));
            PreCte(id + "b.xml", Chave(id, 3));

            var ret = new AvaImportacao(null, "Application", "AvaEDISvc3").ExecutarImportacaoNotfisXML(id);

            Assert.False(ret.erro, ret.mensagem);
            Assert.Equal("3/4.5", NotasImportadas(id));
            Assert.Empty(Directory.GetFiles(Pasta));
            Assert.True(File.Exists(Local("ProcessadoNotfisXML", id + "a.xml")) && File.Exists(Local("ProcessadoNotfisXML", id + "b.xml")));
        }

        [Fact]
        public void ImportacaoIntegracaoOuFtpQueNaoServemTerminamEmErro()
        {
            var ava = new AvaImportacao(null, "Application", "AvaEDISvc3");
            long semIntegracao = Preparar(40, 1), outroTipo = Preparar(41, 1), outroFtp = Preparar(40, 3);
            Banco.Executar("update arquivo.ediimportacao set idcadastrointegracao = null where id = @id", new NpgsqlParameter("id", semIntegracao));

            var desconhecida = ava.ExecutarImportacaoNotfisXML(-7);
            Assert.True(desconhecida.erro);
            Assert.Contains("Não foi possível localizar um serviço de importação com o ID -7.", desconhecida.mensagem);
            Assert.Equal(1L, Banco.Valor("select count(*) from logservico where tipolog = 1 and mensagem = 'Não foi possível localizar um serviço de importação com o ID -7.'"));
            Assert.Contains("não possui nenhuma integração vinculada", ava.ExecutarImportacaoNotfisXML(semIntegracao).mensagem);
            Assert.Equal("Processo Abortado! Tipo de integração não homologado.", ava.ExecutarImportacaoNotfisXML(outroTipo).mensagem);
            var ftp = ava.ExecutarImportacaoNotfisXML(outroFtp);
            Assert.True(ftp.erro);
            Assert.Equal("Processo Abortado! Tipo de FTP não homologado.", ftp.mensagem);
        }

        [Fact]
        public void ArquivoQueNaoEPreCteVaiParaErrosEOsOutrosSaoImportados()
        {
            long id = Preparar(40, 1);
            File.WriteAllText(Path.Combine(Pasta, id + "a.xml"), "<conhecimento><numero>1</numero></conhecimento>");
            PreCte(id + "b.xml", Chave(id, 1));

            Assert.False(new AvaImportacao(null, "Application", "AvaEDISvc3").ExecutarImportacaoNotfisXML(id).erro);

            Assert.True(File.Exists(Local("ErrosNotfisXML", id + "a.xml")));
            Assert.True(File.Exists(Local("ProcessadoNotfisXML", id + "b.xml")));
            Assert.Equal("1/1.5", NotasImportadas(id));
        }

        /// <summary>
        /// A file whose key the database does not know stops the import at the processing function:
        /// the result is an error, and the file, already deleted on the server, goes to the error
        /// folder at the next import.
        /// </summary>
        [Fact]
        public void ErroDoProcessamentoTerminaEmErroEOArquivoVaiParaErrosNaProximaImportacao()
        {
            var ava = new AvaImportacao(null, "Application", "AvaEDISvc3");
            long id = Preparar(40, 1);
            Arquivo(id + "a.xml", "<Documentos><Ordem><IDOrdem>1</IDOrdem><Chave>" + Chave(id, 9) + "</Chave></Ordem></Documentos>");

            var ret = ava.ExecutarImportacaoNotfisXML(id);
            Assert.True(ret.erro);
            Assert.Equal("Nenhuma nota a processar.", ret.mensagem);

            Assert.False(ava.ExecutarImportacaoNotfisXML(id).erro);
            Assert.True(File.Exists(Local("ErrosNotfisXML", id + "a.xml")));
        }

        /// <summary>
        /// A file that fails after its first staging rows were saved leaves none of them, whichever
        /// order the folder lists the files in (the roles of the two names swap in the second
        /// import); a file whose name is already in the processed folder goes there too.
        /// </summary>
        [Fact]
        public void ArquivoQueFalhaNaoDeixaLinhasENomeJaProcessadoEImportado()
        {
            var ava = new AvaImportacao(null, "Application", "AvaEDISvc3");
            long primeira = Preparar(40, 1), segunda = Preparar(40, 1);
            Arquivo("notfis1.xml", "");
            PreCte("notfis2.xml", Chave(primeira, 1));
            PreCte("notfis3.xml", Chave(primeira, 2));
            Assert.False(ava.ExecutarImportacaoNotfisXML(primeira).erro);
            PreCte("notfis1.xml", Chave(segunda, 1));
            Arquivo("notfis2.xml", "");
            PreCte("notfis3.xml", Chave(segunda, 2));
            Assert.False(ava.ExecutarImportacaoNotfisXML(segunda).erro);

            Assert.Equal(4L, Banco.Valor("select count(*) from arquivoedi_importado where idimportacaoedi in (@a, @b)", new NpgsqlParameter("a", primeira), new NpgsqlParameter("b", segunda)));
            Assert.Equal("2/3.0", NotasImportadas(segunda));
            Assert.Equal(new[] { "notfis1.xml", "notfis2.xml" }, Directory.GetFiles(Local("ErrosNotfisXML")).Select(Path.GetFileName).OrderBy(n => n));
            Assert.Equal(4, Directory.GetFiles(Local("ProcessadoNotfisXML")).Length);
        }
    }
}
