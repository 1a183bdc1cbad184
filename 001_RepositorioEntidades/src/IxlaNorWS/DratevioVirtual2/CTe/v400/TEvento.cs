/*
 * Reads an eventoCTe document from a string with XmlSerializer. Only the common part of infEvento
 * is bound, and the event's own group is kept as a raw XmlElement, so this one type reads every
 * kind of event.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Repositorio.Entidades.IxlaNorWS.DratevioVirtual2.CTe.v400
{
    /// <summary>
    /// Event of a CT-e (eventoCTe); the event's own group (evCancCTe, ...) stays as XML in detEvento.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.portalfiscal.inf.br/cte")]
    [XmlRoot("eventoCTe", Namespace = "http://www.portalfiscal.inf.br/cte", IsNullable = false)]
    public partial class TEvento
    {
        public TEventoInfEvento infEvento { get; set; }

        public static TEvento Deserialize(string xml)
        {
            // XML that is malformed or has a different root element makes Deserialize throw
            // InvalidOperationException.
            using (var leitor = new StringReader(xml))
                return (TEvento)new XmlSerializer(typeof(TEvento)).Deserialize(XmlReader.Create(leitor));
        }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.portalfiscal.inf.br/cte")]
    public partial class TEventoInfEvento
    {
        /// <summary>
        /// A tpAmb text other than "1" or "2" makes deserialization throw.
        /// </summary>
        public TAmb tpAmb { get; set; }
        /// <summary>
        /// Kept as strings, so codes are held exactly as written, leading zeros included.
        /// </summary>
        public string tpEvento { get; set; }
        public string nSeqEvento { get; set; }
        public TEventoInfEventoDetEvento detEvento { get; set; }

        [XmlAttribute(DataType = "ID")]
        public string Id { get; set; }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.portalfiscal.inf.br/cte")]
    public partial class TEventoInfEventoDetEvento
    {
        /// <summary>
        /// Captures whatever element sits in detEvento; its OuterXml can be read by a group type
        /// such as evCancCTe.Deserialize.
        /// </summary>
        [XmlAnyElement]
        public XmlElement Any { get; set; }
    }
}
