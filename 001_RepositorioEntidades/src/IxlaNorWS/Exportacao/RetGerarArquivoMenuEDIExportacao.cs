/*
 * Pairs a generated file name with its raw byte content.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao
{
    public class retGerarArquivoMenuEDIExportacao
    {
        public string nomearquivo { get; set; }
        public byte[] conteudoarquivo { get; set; }
    }
}
