/*
 * Minimal web-service result: an erro flag plus a mensagem text.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao.EnvioViagem
{
    public class RetornoWS
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
    }
}
