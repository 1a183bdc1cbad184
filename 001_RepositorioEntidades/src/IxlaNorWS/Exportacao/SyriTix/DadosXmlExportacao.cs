/*
 * Carries one XML document to export, together with its group, company, branch and unit codes,
 * document type, file name and log sequence number.
 */
using System.Xml;

namespace Repositorio.Entidades.IxlaNorWS.Exportacao.SyriTix
{
    public class DadosXmlExportacao
    {
        public int Grupo { get; set; }
        public int Empresa { get; set; }
        public int Filial { get; set; }
        public int Unidade { get; set; }
        public int TipoDocumento { get; set; }
        public string NomeArquivo { get; set; }
        public XmlDocument Xml { get; set; }
        public int SequenciaLog { get; set; }
    }
}
