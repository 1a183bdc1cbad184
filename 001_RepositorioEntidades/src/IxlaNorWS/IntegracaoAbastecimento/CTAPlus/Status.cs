/*
 * Reply status with codigo as text and a mensagem.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.CTAPlus
{
    public class Status
    {
        public string codigo { get; set; }
        public string mensagem { get; set; }
    }
}
