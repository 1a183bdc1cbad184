/*
 * Result of an XML import: an error flag and message, plus the access key and tax type.
 */
namespace Repositorio.Entidades.IxlaNorWS.AvaImportacao.IntegracaoMercadoLivre
{
    public class retImportarXML
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
        public string chaveacesso { get; set; }
        public string tax_type { get; set; }
    }
}
