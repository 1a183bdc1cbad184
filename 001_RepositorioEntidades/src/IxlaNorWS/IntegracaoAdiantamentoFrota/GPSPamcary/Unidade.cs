namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    /// <summary>
    /// Necessario informar apenas um documento - Atualmente utilizando o CNPJ
    /// </summary>
    public class Unidade
    {
        /// <summary>
        /// Same rule as Contratante: a single document, currently the CNPJ.
        /// </summary>
        [AtributoCampoPEF(Nome = "documento")]
        public Documento documento { get; set; }
    }
}
