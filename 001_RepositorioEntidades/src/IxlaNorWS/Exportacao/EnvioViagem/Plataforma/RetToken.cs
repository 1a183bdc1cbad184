/*
 * Token reply with verify and msg as text, the token string, and token_detail left as an untyped
 * object.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao.EnvioViagem.Plataforma
{
    public class RetToken
    {
        public string verify { get; set; }
        public string msg { get; set; }
        public string token { get; set; }
        public object token_detail { get; set; }
    }
}
