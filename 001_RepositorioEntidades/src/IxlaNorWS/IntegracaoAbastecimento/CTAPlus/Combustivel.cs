/*
 * Reference for Abastecimento.combustivel; id, codigo and descricao are strings.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.CTAPlus
{
    public class Combustivel
    {
        public string id { get; set; }
        public string codigo { get; set; }
        public string descricao { get; set; }
    }
}
