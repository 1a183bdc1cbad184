using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Repositorio.Entidades.IxlaNorWS.DratevioVirtual2.CTe.v400
{
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace = "http://www.portalfiscal.inf.br/cte")]
    public partial class TProtCTe
    {
        /// <summary>
        /// The protocol is always written with its infProt, so callers fill it right after new.
        /// </summary>
        public TProtCTe()
        {
            infProt = new TProtCTeInfProt();
        }

        public TProtCTeInfProt infProt { get; set; }

        [XmlAttributeAttribute()]
        public string versao { get; set; }
    }

    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.portalfiscal.inf.br/cte")]
    public partial class TProtCTeInfProt
    {
        public TAmb tpAmb { get; set; }
        public string verAplic { get; set; }
        public string chCTe { get; set; }
        public string dhRecbto { get; set; }
        public string nProt { get; set; }

        [XmlElementAttribute(DataType = "base64Binary")]
        public byte[] digVal { get; set; }

        public string cStat { get; set; }
        public string xMotivo { get; set; }

        [XmlAttributeAttribute(DataType = "ID")]
        public string Id { get; set; }
    }
}
