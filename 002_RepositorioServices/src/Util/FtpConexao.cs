/*
 * Opens a FluentFTP connection for each list, download or delete on one remote folder, using the
 * encryption mode its caller chose, and disposes it when the operation ends. No client is kept
 * between calls, so every operation logs in again. The only state shared is the settings fixed in
 * the constructor.
 */
using System;
using System.Linq;
using FluentFTP;

namespace Repositorio.Util
{
    /// <summary>
    /// The work of FtpHelper and FTPSHelper over FluentFTP: one connection per operation, file names
    /// relative to the folder.
    /// </summary>
    internal class FtpConexao
    {
        private readonly string Servidor, Usuario, Senha, CaminhoPasta;
        private readonly int Porta;
        private readonly FtpEncryptionMode Criptografia;

        internal FtpConexao(string pServidor, int pPorta, string pUsuario, string pSenha, string pCaminhoPasta, FtpEncryptionMode pCriptografia)
        {
            Servidor = pServidor;
            Porta = pPorta;
            Usuario = pUsuario;
            Senha = pSenha;
            CaminhoPasta = pCaminhoPasta;
            Criptografia = pCriptografia;
        }

        private FtpClient Conectar()
        {
            var cliente = new FtpClient(Servidor, Usuario, Senha, Porta);
            cliente.Config.EncryptionMode = Criptografia;
            // Any server certificate is accepted for TLS modes.
            cliente.Config.ValidateAnyCertificate = true;
            cliente.Connect();
            return cliente;
        }

        /// <summary>
        /// For example, folder "/in/" and file "a.xml" give "/in/a.xml"; an empty folder leaves the
        /// bare name, resolved from the login directory.
        /// </summary>
        private string Caminho(string arquivo) => string.IsNullOrEmpty(CaminhoPasta) ? arquivo : CaminhoPasta.TrimEnd('/') + "/" + arquivo;

        internal string[] Listar()
        {
            // An empty folder lists "/"; only entries of type File are kept, and only their names.
            using (var cliente = Conectar())
                return cliente.GetListing(string.IsNullOrEmpty(CaminhoPasta) ? "/" : CaminhoPasta)
                    .Where(i => i.Type == FtpObjectType.File).Select(i => i.Name).ToArray();
        }

        internal void Baixar(string arquivo, string destino)
        {
            // Any status other than Success, such as Failed or Skipped, becomes an exception
            // naming the file.
            using (var cliente = Conectar())
                if (cliente.DownloadFile(destino, Caminho(arquivo)) != FtpStatus.Success)
                    throw new Exception(string.Format("Não foi possível baixar o arquivo {0}.", arquivo));
        }

        internal void Excluir(string arquivo)
        {
            using (var cliente = Conectar())
                cliente.DeleteFile(Caminho(arquivo));
        }
    }
}
