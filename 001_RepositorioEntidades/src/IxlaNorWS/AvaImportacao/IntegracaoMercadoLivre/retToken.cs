/*
 * Carries an access token with its type, its lifetime as an integer, its scope and a numeric user
 * id.
 */
namespace Repositorio.Entidades.IxlaNorWS.AvaImportacao.IntegracaoMercadoLivre
{
    public class retToken
    {
        public string access_token { get; set; }
        public string token_type { get; set; }
        public int expires_in { get; set; }
        public string scope { get; set; }
        public int user_id { get; set; }
    }
}
