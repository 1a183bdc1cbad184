/*
 * Administrator codes fall into three bands, 1 to 5, 50 to 51 and 172 to 177. The generic Outros
 * is 5, not the highest value.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota
{
    /// <summary>
    /// Administradora do vale pedágio
    /// </summary>
    public enum Administradora
    {
        GPSPamcary = 1,
        DbTrans = 2,
        Apisul = 3,
        TokioMarine = 4,
        Outros = 5,
        EFrete = 50,

        PortoSeguro = 51,
        SemParar = 172,
        Target = 173,
        MoveMais = 174,
        SemPararEmpresas = 175,
        Extratta = 176,
        Repom = 177,
    }
}
