/*
 * Import kinds are numbered 1 to 9, with the catch-all Outros set apart at 99.
 */
namespace Repositorio.Entidades.Helpers.Enums.EdiImportacao
{
    public enum TipoImportacao
    {
        Generica = 1,
        WMS = 2,
        CTF = 3,
        Pedagio = 4,
        PreDocumento = 5,
        XmlDocumentoEletronico = 6,
        Funcao = 7,
        Comprovante = 8,
        ArquivoJsonXml = 9,
        Outros = 99
    }
}
