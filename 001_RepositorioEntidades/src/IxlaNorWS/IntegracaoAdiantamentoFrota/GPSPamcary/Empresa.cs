/*
 * Company data attached to a payee: name, CNPJ and RNTRC.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    /// <summary>
    /// Obrigatorio ou Temporario Por enquanto
    /// </summary>
    public class Empresa
    {

        [AtributoCampoPEF(Tamanho = 50, Nome = "empresa")]
        public string Nome { get; set; }

        /// <summary>
        /// CNPJ and RNTRC are strings of up to 14 characters limited to digits by the regex, so
        /// leading zeros are kept.
        /// </summary>
        [AtributoCampoPEF(Tamanho = 14, Nome = "cnpj", ValidadorRegex = "^[0-9]+$")]
        public string Cnpj { get; set; }

        [AtributoCampoPEF(Tamanho = 14, Nome = "rntrc", ValidadorRegex = "^[0-9]+$")]
        public string Rntrc { get; set; }
    }
}
