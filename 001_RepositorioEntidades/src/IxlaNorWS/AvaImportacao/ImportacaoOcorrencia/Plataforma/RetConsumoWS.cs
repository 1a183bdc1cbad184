namespace Repositorio.Entidades.IxlaNorWS.AvaImportacao.ImportacaoOcorrencia.Plataforma
{
    /// <summary>
    /// Classe utilizada no retorno dos WS na busca do Token dos Clientes e semelhantes
    /// </summary>
    public class RetConsumoWS
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
        public string jsonEnvio { get; set; }
        public string jsonRetorno { get; set; }
    }
}
