/*
 * Company reference for Abastecimento.empresa; every field, cnpj included, is a string, so leading
 * zeros are kept.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.CTAPlus
{
    public class Empresa
    {
        public string id { get; set; }
        public string codigo { get; set; }
        public string filial { get; set; }
        public string nome { get; set; }
        public string cnpj { get; set; }
    }
}
