/*
 * Attendant record for Abastecimento.frentista. ativo and excluido are strings rather than bools,
 * so their true and false spellings come from the source data.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.CTAPlus
{
    public class Frentista
    {
        public string id { get; set; }
        public string codigo { get; set; }
        public string numero_rfid { get; set; }
        public string ativo { get; set; }
        public string excluido { get; set; }
        public string cpf { get; set; }
        public string nome { get; set; }
    }
}
