namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    /// <summary>
    /// One provider message. The tipo value separates errors from informational entries.
    /// </summary>
    public class MensagemRetorno
    {
        /// <summary>
        /// Tipo da Mensagem
        /// </summary>
        public TipoMensagemRetorno tipo { get; set; }
        public string descricao { get; set; }

        /// <summary>
        /// Typed as object because the provider error code may not be numeric.
        /// </summary>
        public object codigoErroAdministradora { get; set; }
    }

    /// <summary>
    /// Tags retornadas na consutla ou no processamento da viagem
    /// </summary>
    public class Tag
    {
        /// <summary>
        /// Toll-tag details are kept as provider strings, including dates and statuses.
        /// </summary>
        public string adesaoData { get; set;}
        public string adesaoStatus { get; set;}
        public string tagNumero { get; set;}
        public string tagPlaca { get; set;}
        public string tagStatus { get; set;}
        public string valepedagioIndicador { get; set;}
        
    }
}
