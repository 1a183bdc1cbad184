using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Repositorio.Entidades.IxlaNorWS.DratevioVirtual2.CTe.v400
{
    [GeneratedCodeAttribute("xsd", "4.8.3928.0")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace = "http://www.portalfiscal.inf.br/cte")]
    public enum TCodUfIBGE
    {
        [XmlEnumAttribute("11")]
        Item11,

        [XmlEnumAttribute("12")]
        Item12,

        [XmlEnumAttribute("13")]
        Item13,

        [XmlEnumAttribute("14")]
        Item14,

        [XmlEnumAttribute("15")]
        Item15,

        [XmlEnumAttribute("16")]
        Item16,

        [XmlEnumAttribute("17")]
        Item17,

        [XmlEnumAttribute("21")]
        Item21,

        [XmlEnumAttribute("22")]
        Item22,

        [XmlEnumAttribute("23")]
        Item23,

        [XmlEnumAttribute("24")]
        Item24,

        [XmlEnumAttribute("25")]
        Item25,

        [XmlEnumAttribute("26")]
        Item26,

        [XmlEnumAttribute("27")]
        Item27,

        [XmlEnumAttribute("28")]
        Item28,

        [XmlEnumAttribute("29")]
        Item29,

        [XmlEnumAttribute("31")]
        Item31,

        [XmlEnumAttribute("32")]
        Item32,

        [XmlEnumAttribute("33")]
        Item33,

        [XmlEnumAttribute("35")]
        Item35,

        [XmlEnumAttribute("41")]
        Item41,

        [XmlEnumAttribute("42")]
        Item42,

        [XmlEnumAttribute("43")]
        Item43,

        [XmlEnumAttribute("50")]
        Item50,

        [XmlEnumAttribute("51")]
        Item51,

        [XmlEnumAttribute("52")]
        Item52,

        [XmlEnumAttribute("53")]
        Item53,
    }
}
