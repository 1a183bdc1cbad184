namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.TicketLog
{
    /// <summary>
    /// Types of the call to the TicketLog API.
    /// </summary>
    public class Conexao
    {
        /// <summary>
        /// Result of one call: erro, the message, and the JSON sent and received.
        /// </summary>
        public class RetConsumoWS
        {
            public bool erro { get; set; }
            public string mensagem { get; set; }
            public string jsonEnvio { get; set; }
            public string jsonRetorno { get; set; }
        }
    }
}
