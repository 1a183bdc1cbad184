/*
 * Trip document kinds are numbered 1 to 13 without gaps; none is zero, so an unset value matches
 * no member.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public enum TipoDocumentoViagem
    {
        Manifesto=1,
        Romaneio=2,
        PlanoViagem=3,
        AWB=4,
        Conhecimento=5,
        NotaFiscal=6,
        DocumentoProprioCliente=7,
        NumeroPedido=8,
        OrdemVenda=9,
        NumeroLoad=10,
        OrdemColeta=11,
        AutorizacaoCarregamento=12,
        AutorizacaoSaida=13
    }
}
