/*
 * Reads a retEventoCTe answer from a string; every field of infEvento is kept as text, as written
 * in the XML.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Repositorio.Entidades.IxlaNorWS.DratevioVirtual2.CTe.v400
{
    /// <summary>
    /// Tax authority's answer to an event (retEventoCTe).
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://www.portalfiscal.inf.br/cte")]
    [XmlRoot("retEventoCTe", Namespace = "http://www.portalfiscal.inf.br/cte", IsNullable = false)]
    public partial class TRetEvento
    {
        public TRetEventoInfEvento infEvento { get; set; }

        /// <summary>
        /// A new XmlSerializer is built on each call.
        /// </summary>
        public static TRetEvento Deserialize(string xml)
        {
            // A different root element or malformed XML throws InvalidOperationException.
            using (var leitor = new StringReader(xml))
                return (TRetEvento)new XmlSerializer(typeof(TRetEvento)).Deserialize(XmlReader.Create(leitor));
        }
    }

    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.portalfiscal.inf.br/cte")]
    public partial class TRetEventoInfEvento
    {
        public string cStat { get; set; }
        public string xMotivo { get; set; }
        public string chCTe { get; set; }
        public string xEvento { get; set; }
        /// <summary>
        /// A string, so the date with its offset is not parsed and reaches the caller exactly as
        /// received.
        /// </summary>
        public string dhRegEvento { get; set; }
        public string nProt { get; set; }
    }
}
