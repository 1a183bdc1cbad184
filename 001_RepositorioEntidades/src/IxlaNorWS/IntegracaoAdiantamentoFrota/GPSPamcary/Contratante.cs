namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    /// <summary>
    /// Necessario informar apenas um documento - Atualmente utilizando o CNPJ
    /// </summary>
    public class Contratante
    {
 
        /// <summary>
        /// Only one document is sent; currently it holds the CNPJ.
        /// </summary>
        [AtributoCampoPEF(Nome = "documento")]
        public Documento documento { get; set; }
    }
}
