using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Repositorio.Entidades.IxlaNorWS.DratevioVirtual2.CTe.v400
{
    /// <summary>
    /// Tax authority's answer to the query by access key (retConsSitCTe): the protocol and the events.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.portalfiscal.inf.br/cte")]
    [XmlRoot("retConsSitCTe", Namespace = "http://www.portalfiscal.inf.br/cte", IsNullable = false)]
    public partial class TRetConsSitCTe
    {
        public TAmb tpAmb { get; set; }
        public string cStat { get; set; }
        public string xMotivo { get; set; }
        public TCodUfIBGE cUF { get; set; }

        [XmlElement("protCTe", typeof(TProtCTe))]
        public object Item { get; set; }

        [XmlElement("procEventoCTe")]
        public TRetConsSitCTeProcEventoCTe[] procEventoCTe { get; set; }

        [XmlAttribute]
        public string versao { get; set; }

        public static TRetConsSitCTe Deserialize(string xml)
        {
            using (var leitor = new StringReader(xml))
                return (TRetConsSitCTe)new XmlSerializer(typeof(TRetConsSitCTe)).Deserialize(XmlReader.Create(leitor));
        }
    }

    /// <summary>
    /// One event of the query: the event as sent (Any) and the tax authority's answer (Any2).
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.portalfiscal.inf.br/cte")]
    public partial class TRetConsSitCTeProcEventoCTe
    {
        [XmlAnyElement("eventoCTe", Namespace = "http://www.portalfiscal.inf.br/cte")]
        public XmlElement Any { get; set; }

        [XmlAnyElement("retEventoCTe", Namespace = "http://www.portalfiscal.inf.br/cte")]
        public XmlElement Any2 { get; set; }
    }
}
