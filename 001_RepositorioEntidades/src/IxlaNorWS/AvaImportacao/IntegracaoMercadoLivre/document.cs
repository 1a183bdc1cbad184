/*
 * Holds three text values, type, href and format, for one document reference.
 */
namespace Repositorio.Entidades.IxlaNorWS.AvaImportacao.IntegracaoMercadoLivre
{
    public class document
    {
        public string type { get; set; }
        public string href { get; set; }
        public string format { get; set; }
    }
}
