/*
 * Authentication modes for token requests, from none (1) to OAuth2 (4).
 */
namespace Repositorio.Entidades.Helpers.Enums.ExportacaoGerarToken
{
    public enum TipoAutenticacao
    {
        NotAuth = 1,
        BasicAuth = 2,
        BearerToken = 3,
        OAuth2=4
    }
}
