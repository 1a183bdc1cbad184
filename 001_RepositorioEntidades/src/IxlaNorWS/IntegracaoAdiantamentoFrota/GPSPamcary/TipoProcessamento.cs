namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    /// <summary>
    /// Values 0 to 18 are the same as in the Extratta and Target enums of this name, and 19 to 24
    /// exist only here.
    /// </summary>
    public enum TipoProcessamento
    {
        NaoDefinido = 0,

        /// <summary>
        /// EmissaoViagem
        /// </summary>
        EmissaoViagem = 1,

        /// <summary>
        /// CancelamentoViagem
        /// </summary>
        CancelamentoViagem = 2,

        /// <summary>
        /// ConsultaViagem
        /// </summary>
        ConsultaViagem = 3,

        /// <summary>
        /// PagamentoParcela
        /// </summary>
        PagamentoParcela = 4,

        /// <summary>
        /// AlteracaoParcela
        /// </summary>
        AlteracaoParcela = 5,

        /// <summary>
        /// ConsultaParcela
        /// </summary>
        ConsultaParcela = 6,

        /// <summary>
        /// CadastroFavorecido
        /// </summary>
        CadastroFavorecido = 7,

        /// <summary>
        /// CadastroVeiculo
        /// </summary>
        CadastroVeiculo = 8,

        /// <summary>
        /// CadastroMotorista
        /// </summary>
        CadastroMotorista = 9,

        /// <summary>
        /// AlteracaoViagem
        /// </summary>
        AlteracaoViagem = 10,
        EncerramentoViagem = 11,
        AdicionarViagem = 12,
        AdicionarPagamento = 13,
        CadastroDestinatario = 14,
        VincularCartao = 15,
        CadastroRota = 16,
        ConsultaViagemStatusEmissao = 17,
        InterromperViagem = 18,

        /// <summary>
        /// ConsultaFavorecido = 19
        /// </summary>
        ConsultaFavorecido = 19,
        ConsultaVeiculo = 20,
        ConsultaMotorista = 21,
        ConsultaCartao = 22,
        LiberarViagem = 23,
        ConciliacaoFinanceira = 24,
    }
}
