using System;

namespace Repositorio.Entidades.IxlaNorWS.AvaImportacao.ImportacaoOcorrencia.Plataforma
{
    public class RetToken
    {
        public string verify { get; set; }
        public string msg { get; set; }
        public string token { get; set; }
        /// <summary>
        /// Left as object so any shape binds; convert to TokenDetail when its fields are needed.
        /// </summary>
        public Object token_detail { get; set; }
    }

    public class TokenDetail
    {
        public string access_token { get; set; } //Token padrão de retorno da API Logtraction.
        /// <summary>
        /// Tempo expiração do access token
        /// </summary>
        public int expires_in { get; set; }
        /// <summary>
        /// Separate from expires_in; the refresh lifetime can differ from the access token's.
        /// </summary>
        public int refresh_expires_in { get; set; }
        public string token_type { get; set; }
        public string scope { get; set; }
    }
}
