/*
 * Document type codes are sparse and listed out of numeric order, for example ManifestoEletronico
 * 142 after 201. NaoDefinido 0 is also the enum's default value.
 */
namespace Repositorio.Entidades.Helpers.Enums
{
    public enum TipoDocumento
    {
        NaoDefinido = 0,
        NotaFiscalEntrada = 1,
        Conhecimento = 6,
        Fatura = 7,
        Recibo = 8,
        NotaFiscalServico = 10,
        NotaFiscalSaida = 12,
        Crt = 13,
        Manifesto = 23,
        Afretamento = 24,
        Coleta = 27,
        NotaFiscalSimples=30,
        AbastecimentoInterno=31,
        ProgramacaoEmbarque = 200,
        Transporte = 201,
        ManifestoEletronico = 142,
    }
}
