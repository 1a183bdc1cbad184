/*
 * Turns a string into GZip-compressed UTF-8 bytes, all in memory.
 */
using System.IO;
using System.IO.Compression;
using System.Text;

namespace Repositorio.Util
{
    public static class ArquivoCompactado
    {
        /// <summary>GZip of the text's UTF-8 bytes.</summary>
        public static byte[] CompressGZip(string texto)
        {
            byte[] dados = Encoding.UTF8.GetBytes(texto);
            using (var saida = new MemoryStream())
            {
                using (var gzip = new GZipStream(saida, CompressionMode.Compress))
                    gzip.Write(dados, 0, dados.Length);
                // The bytes are read only after the GZip stream is disposed, because disposing
                // writes its last block and trailer; read earlier, the data would be cut short.
                return saida.ToArray();
            }
        }
    }
}
