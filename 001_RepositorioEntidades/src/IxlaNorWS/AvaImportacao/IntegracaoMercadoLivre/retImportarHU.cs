namespace Repositorio.Entidades.IxlaNorWS.AvaImportacao.IntegracaoMercadoLivre
{
    /// <summary>
    /// Result of one import page: erro with mensagem, plus the paging marker.
    /// </summary>
    public class retImportarHU
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
        /// <summary>
        /// "next" (tem mais página);  "" (não tem mais página).
        /// </summary>
        public string proximaconsulta { get; set; }
    }
}
