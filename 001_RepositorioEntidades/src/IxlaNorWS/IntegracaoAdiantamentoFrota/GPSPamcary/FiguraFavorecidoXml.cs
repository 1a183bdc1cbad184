namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    /// <summary>
    /// FavorecidoAditantamento is 0 and therefore the default; the name is used as written.
    /// </summary>
    public enum FiguraFavorecidoXml
    {
        /// <summary>
        /// FavorecidoAditantamento
        /// </summary>
        FavorecidoAditantamento = 0,

        /// <summary>
        /// FavorecidoSaldo
        /// </summary>
        FavorecidoSaldo = 1,

        /// <summary>
        /// Contratado
        /// </summary>
        Contratado = 2,

        /// <summary>
        /// FavorecidoValePedagio
        /// </summary>
        FavorecidoValePedagio = 3,

        /// <summary>
        /// Motorista
        /// </summary>
        Motorista = 4,
    }
}
