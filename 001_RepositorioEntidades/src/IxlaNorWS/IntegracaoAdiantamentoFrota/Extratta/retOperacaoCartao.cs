using System;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    /// <summary>
    /// Classe de retorno no processamento do vinculo do cartão 
    /// </summary>
    public  class retOperacaoCartao
    {
        /// <summary>
        /// Nullable so that an absent status is told apart from a zero status.
        /// </summary>
        public Nullable<int> status { get; set; }
        public string mensagem { get; set; }
    }
}
