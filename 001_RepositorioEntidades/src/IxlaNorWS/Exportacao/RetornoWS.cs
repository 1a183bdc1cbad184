/*
 * Result holding an Erro flag, a Mensagem and SequenciasLog as a single string.
 */
namespace Repositorio.Entidades.IxlaNorWS.Exportacao
{
    public class RetornoWs
    {
        public bool Erro { get; set; }
        public string Mensagem { get; set; }

        public string SequenciasLog { get; set; }
    }
}
