namespace Repositorio.Entidades.IxlaNorWS.Rastreadora
{
    /// <summary>
    /// TecladoAdministradora
    /// </summary>
    public enum TecladoAdministradora 
    {
        /// <summary>
        /// TECLADO_TD50 = 1
        /// </summary>
        TECLADO_TD50 = 1,

        /// <summary>
        /// TECLADO_TMCD = 2
        /// </summary>
        TECLADO_TMCD = 2,
    }
}
