namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    /// <summary>
    /// Classe de retorno na negociação do vinculo do cartão 
    /// </summary>
    public class retVincularCartao
    {
        /// <summary>
        /// Card-link negotiation result, kept separate from retOperacaoCartao, which reports a
        /// numeric status instead.
        /// </summary>
        public bool sucesso { get; set; }
        public string mensagem { get; set; }
    }
}
