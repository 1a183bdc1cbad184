/*
 * Tank reference for Abastecimento.tanque, with id, codigo and nome as strings.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.CTAPlus
{
    public class Tanque
    {
        public string id { get; set; }
        public string codigo { get; set; }
        public string nome { get; set; }
    }
}
