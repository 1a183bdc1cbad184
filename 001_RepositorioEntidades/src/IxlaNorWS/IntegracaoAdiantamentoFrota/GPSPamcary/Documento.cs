/*
 * Typed document of type, number and state, used by Contratante, Unidade, Favorecido and
 * PessoaFiscal. Tamanho caps tipo and uf at two characters and numero at twenty.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public class Documento
    {

        [AtributoCampoPEF(Tamanho = 2, Nome = "tipo")]
        public TipoDocumentoPessoa  tipo { get; set; }

        [AtributoCampoPEF(Tamanho = 20, Nome = "numero")]
        public string  numero { get; set; }

        /// <summary>
        /// UF da pessoa fisica
        /// </summary>
        [AtributoCampoPEF(Tamanho = 2, Nome = "uf")]
        public string uf { get; set; }
    }
}
