/*
 * Ways an electronic document's XML entered the system use codes 1 to 4, then 10 to 14, leaving 5
 * to 9 unused.
 */
namespace Repositorio.Entidades.Helpers.Enums.TipoInclusao
{
    public enum XMLDocumentoEletronico
    {
        Manual = 1,
        AvaGetMail = 2,
        SimConsulta = 3,
        DFe4 = 4,
        Unidocs = 10,
        MultiCTe = 11,
        ImportacaoEmail = 12,
        VBLOGCentauro = 13,
        UpDocs = 14,
    }
}
