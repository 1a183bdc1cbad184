using System;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Target
{
    /// <summary>
    /// Classe de retorno da transmissão
    /// </summary>
    public class retTransmissao
    {


        /// <summary>
        /// Erro retornado na transmissão
        /// </summary>
        public string Erro { get; set; }

        /// <summary>
        /// Zero when the provider returned no transaction id, since the field is a non-nullable
        /// int.
        /// </summary>
        public int IdTransacaoCartao { get; set; }


        /// <summary>
        /// Data e Hora de processamento retornado na transmissão, utilizado em uma futura retransmissão para confirmar que o conteúdo é o mesmo, porém o processamento foi positivo
        /// </summary>
        public DateTime DataHoraProcessamento { get; set; }

        /// <summary>
        /// Processamento Offline, não tem uma resposta da transmissão e necessita de uma consulta da transação para confirmar e normalizar o status do cartão
        /// </summary>
        public bool ProcessamentoOffine { get; set; }

        /// <summary>
        /// Typed as object so any request or response payload form can be kept for logging or
        /// retransmission.
        /// </summary>
        public object ArquivoEnvio { get; set; }

        public object ArquivoRetorno { get; set; }

        /// <summary>
        /// Mensagem de retorno do processamento
        /// </summary>
        public string Mensagem { get; set; }

        /// <summary>
        /// Código do Status da Transação Retornado na Transmissão usado em alguns casos para identificar consultas retorno de problemas
        /// </summary>
        public string CodigoSituacaoAdministradora { get; set; }

    }
}
