/*
 * Token-generation result with erro flag, mensagem and token, plus generation and validity dates
 * kept as unparsed strings.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao
{
    public class retExportarDocumentoGerarToken
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
        public string token { get; set; }
        public string dtGerador { get; set; }
        public string dtValidade { get; set; }
        public string tipo { get; set; }
    }
}
