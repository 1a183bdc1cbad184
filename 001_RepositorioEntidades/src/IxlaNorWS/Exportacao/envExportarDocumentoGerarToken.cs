/*
 * Token request settings in which tipo and grant_type are ints, so they carry numeric codes rather
 * than textual grant names.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao
{
    public class envExportarDocumentoGerarToken
    {
        public int tipo { get; set; }
        public int grant_type { get; set; }
        public string access_token_url { get; set; }
        public string client_id { get; set; }
        public string cliente_secret { get; set; }
        public string scope { get; set; }
    }
}
