/*
 * Result holding an erro flag and a mensagem text.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento
{
    public class RetornoWS
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
    }
}
