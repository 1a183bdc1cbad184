using System;
using FluentFTP;

namespace Repositorio.Util
{
    /// <summary>Plain FTP: lists, downloads and deletes the files of one folder.</summary>
    public class FtpHelper
    {
        private readonly FtpConexao conexao;

        /// <param name="pPorta">Port as text; empty for 21.</param>
        public FtpHelper(string pServidor, string pUsuario, string pSenha, string pPorta, string pCaminhoPasta)
        {
            conexao = new FtpConexao(pServidor, string.IsNullOrEmpty(pPorta) ? 21 : Convert.ToInt32(pPorta), pUsuario, pSenha, pCaminhoPasta, FtpEncryptionMode.None);
        }

        public string[] ListarArquivos2() => conexao.Listar();

        public void Download(string arquivo, string destino) => conexao.Baixar(arquivo, destino);

        public void DeleteFile(string arquivo) => conexao.Excluir(arquivo);
    }
}
