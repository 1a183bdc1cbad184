/*
 * Driver reference for Abastecimento.motorista; cpf is a string, so leading zeros are kept.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.CTAPlus
{
    public class Motorista
    {
        public string id { get; set; }
        public string codigo { get; set; }
        public string cpf { get; set; }
        public string nome { get; set; }
    }
}
