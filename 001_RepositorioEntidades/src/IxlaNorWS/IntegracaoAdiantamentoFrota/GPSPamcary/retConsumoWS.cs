/*
 * Result of a web service call: an Erro flag and Mensagem, protocol numbers, administrator ids,
 * queried statuses, request and response files, toll route data, and lists of returned messages
 * and tags.
 */
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public class retConsumoWS
    {
        public retConsumoWS()
        {
        }

        public bool Erro { get; set; }

        public string Mensagem { get; set; }

        public string numeroProtocolo { get; set; }

        public string numeroProtocoloCancelamento { get; set; }

        public string numeroProtocoloEncerramento { get; set; }

        public string idViagemAdministradora { get; set; }

        public string idRoteirizacaoAdministradora { get; set; }

        public string digitoViagemAdministradora { get; set; }

        public string idParcela { get; set; }

        public string statusParcelaConsultada { get; set; }

        public string dataPagamentoParcela { get; set; }

        public string statusPedagioConsultado { get; set; }

        public string statusViagemConsultada { get; set; }

        /// <summary>
        /// arquivoEnvio and arquivoRetorno are typed object, so readers must cast them back to
        /// whatever type was stored.
        /// </summary>
        public object arquivoEnvio { get; set; }

        public object arquivoRetorno { get; set; }

        /// <summary>
        /// numeroCIOT is a private auto-property, so code outside this class can neither read nor
        /// set it.
        /// </summary>
        private string numeroCIOT { get; set; }

        /// <summary>
        /// Route id and toll kilometres and value are held as strings, so callers convert them
        /// before doing arithmetic.
        /// </summary>
        public string rotaID { get; set; }
        public string pedagioKm { get; set; }
        public string pedagioValor { get; set; }

        public string PedagioValorCarregado { get; set; }

        /// <summary>
        /// Both lists are created by field initialisers, so a new instance starts with empty lists
        /// rather than null.
        /// </summary>
        public List<MensagemRetorno> mensagens = new List<MensagemRetorno>();


        public List<Tag> tagRetorno = new List<Tag>();

      
 
    }
}
