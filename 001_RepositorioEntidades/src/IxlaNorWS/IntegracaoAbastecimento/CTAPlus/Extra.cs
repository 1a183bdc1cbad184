/*
 * Code and description pair that fills each of extra1 to extra4 in Abastecimento.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.CTAPlus
{
    public class Extra
    {
        public string codigo { get; set; }
        public string descricao { get; set; }
    }
}
