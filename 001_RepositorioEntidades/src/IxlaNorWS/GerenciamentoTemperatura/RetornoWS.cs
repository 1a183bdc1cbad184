/*
 * Result holder with an Erro flag and a Mensagem text.
 */
namespace Repositorio.Entidades.IxlaNorWS.GerenciamentoTemperatura
{
    public class RetornoWS
    {
        public bool Erro { get; set; }
        public string Mensagem { get; set; }
    }
}
