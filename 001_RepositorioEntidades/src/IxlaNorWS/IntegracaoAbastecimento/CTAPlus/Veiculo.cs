/*
 * Vehicle reference for Abastecimento.veiculo; bypass is a string rather than a bool, like every
 * other field here.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.CTAPlus
{
    public class Veiculo
    {
        public string id { get; set; }
        public string codigo { get; set; }
        public string bypass { get; set; }
        public string placa { get; set; }
        public string nome { get; set; }
        public string frota { get; set; }
    }
}
