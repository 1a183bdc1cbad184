/*
 * Reads the cancellation group by itself from XML text whose root is evCancCTe in the CT-e
 * namespace.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Repositorio.Entidades.IxlaNorWS.DratevioVirtual2.CTe.v400
{
    /// <summary>
    /// Group of the cancellation event (110111): the justification.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true, Namespace = "http://www.portalfiscal.inf.br/cte")]
    [XmlRoot("evCancCTe", Namespace = "http://www.portalfiscal.inf.br/cte", IsNullable = false)]
    public partial class evCancCTe
    {
        public string xJust { get; set; }

        public static evCancCTe Deserialize(string xml)
        {
            // Any other root element throws InvalidOperationException.
            using (var leitor = new StringReader(xml))
                return (evCancCTe)new XmlSerializer(typeof(evCancCTe)).Deserialize(XmlReader.Create(leitor));
        }
    }
}
