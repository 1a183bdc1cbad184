/*
 * One fueling record, nested under RetImportarAbastecimento.abastecimentos. Start and end dates
 * and times arrive as four separate strings. Measures such as volume, distancia, custo and
 * horimetro are also strings. Only id, sequencial and odometro are ints, so a missing odometro
 * reads 0. Related entities are nested objects, and extra1 to extra4 are four fixed Extra slots
 * rather than a list.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.CTAPlus
{
    public class Abastecimento
    {
        public int id { get; set; }
        public int sequencial { get; set; }
        public string data_inicio { get; set; }
        public string hora_inicio { get; set; }
        public string data_fim { get; set; }
        public string hora_fim { get; set; }
        public string volume { get; set; }
        public int odometro { get; set; }
        public string distancia { get; set; }
        public string media_kilometro_litro { get; set; }
        public string horimetro { get; set; }
        public string horas_trabalhadas { get; set; }
        public string media_litro_hora { get; set; }
        public string custo { get; set; }
        public string produto_categoria_id { get; set; }
        public string encerrante { get; set; }
        public Veiculo veiculo { get; set; }
        public Empresa empresa { get; set; }
        public Motorista motorista { get; set; }
        public Frentista frentista { get; set; }
        public Posto posto { get; set; }
        public Tanque tanque { get; set; }
        public Bomba bomba { get; set; }
        public Combustivel combustivel { get; set; }
        public Extra extra1 { get; set; }
        public Extra extra2 { get; set; }
        public Extra extra3 { get; set; }
        public Extra extra4 { get; set; }
    }
}
