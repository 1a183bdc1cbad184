/*
 * Request body carrying the requester id and password used to obtain a token.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao.EnvioViagem.Plataforma
{
    public class EnvToken
    {
        public string solicitante_id { get; set; }
        public string solicitante_senha { get; set; }
    }
}
