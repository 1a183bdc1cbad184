using System;

namespace Repositorio.Entidades.IxlaNorWS.AvaImportacao.ImportacaoOcorrencia.Plataforma
{
    /// <summary>
    /// Classe utilizada no retorno dos Tokens dos Clientes
    /// </summary>
    public class RetNovoToken
    {
        /// <summary>
        /// New token with its expiry, as returned to callers.
        /// </summary>
        public string novoToken { get; set; }
        /// <summary>
        /// Non-nullable; an unset value is DateTime.MinValue and so is always already expired.
        /// </summary>
        public DateTime novaValidadeToken { get; set; }
    }
}
