using FluentFTP;

namespace Repositorio.Util
{
    /// <summary>FTP over TLS: lists, downloads and deletes the files of one folder.</summary>
    public class FTPSHelper
    {
        private readonly FtpConexao conexao;

        /// <param name="pCriptografia">2 implicit TLS; any other value explicit TLS (AUTH TLS).</param>
        public FTPSHelper(string pHost, int pPorta, string pUsuario, string pSenha, string pCaminhoPasta, int pCriptografia)
        {
            conexao = new FtpConexao(pHost, pPorta, pUsuario, pSenha, pCaminhoPasta, pCriptografia == 2 ? FtpEncryptionMode.Implicit : FtpEncryptionMode.Explicit);
        }

        public string[] ListarArquivos() => conexao.Listar();

        public void download(string arquivo, string destino) => conexao.Baixar(arquivo, destino);

        public void Delete(string arquivo) => conexao.Excluir(arquivo);
    }
}
