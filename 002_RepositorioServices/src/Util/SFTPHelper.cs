/*
 * Lists, downloads and deletes the regular files of one SFTP folder through SSH.NET with password
 * login. It opens and disposes a client for each call, so nothing is shared between operations
 * except the settings given to the constructor.
 */
using System;
using System.IO;
using System.Linq;
using Renci.SshNet;

namespace Repositorio.Util
{
    /// <summary>SFTP over SSH.NET: lists, downloads and deletes the files of one folder, one connection per operation.</summary>
    public class SFTPHelper
    {
        private readonly string Servidor, Usuario, Senha, CaminhoPasta;
        private readonly int Porta;

        /// <param name="pPorta">Port as text; empty for 22.</param>
        public SFTPHelper(string pServidor, string pUsuario, string pSenha, string pPorta, string pCaminhoPasta)
        {
            Servidor = pServidor;
            Usuario = pUsuario;
            Senha = pSenha;
            // Text that is not a number makes Convert.ToInt32 throw here, when the helper is
            // built, not at the first connection.
            Porta = string.IsNullOrEmpty(pPorta) ? 22 : Convert.ToInt32(pPorta);
            CaminhoPasta = pCaminhoPasta;
        }

        private SftpClient Conectar()
        {
            var cliente = new SftpClient(Servidor, Porta, Usuario, Senha);
            cliente.Connect();
            return cliente;
        }

        /// <summary>
        /// For example, folder "in/" and file "a.xml" give "in/a.xml"; with no folder, the name is
        /// resolved from the login directory.
        /// </summary>
        private string Caminho(string arquivo) => string.IsNullOrEmpty(CaminhoPasta) ? arquivo : CaminhoPasta.TrimEnd('/') + "/" + arquivo;

        public string[] listarArquivos()
        {
            // "." stands for the login directory. IsRegularFile drops directories, links and the
            // "." and ".." entries.
            using (var cliente = Conectar())
                return cliente.ListDirectory(string.IsNullOrEmpty(CaminhoPasta) ? "." : CaminhoPasta)
                    .Where(f => f.IsRegularFile).Select(f => f.Name).ToArray();
        }

        /// <summary>
        /// File.Create truncates a destination that already exists before the download starts.
        /// </summary>
        public void download(string arquivo, string destino)
        {
            using (var cliente = Conectar())
            using (var saida = File.Create(destino))
                cliente.DownloadFile(Caminho(arquivo), saida);
        }

        public void deleteFile(string arquivo)
        {
            using (var cliente = Conectar())
                cliente.DeleteFile(Caminho(arquivo));
        }
    }
}
