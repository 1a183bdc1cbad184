using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Repositorio.Util
{
    /// <summary>
    /// XML serialization of the message classes; the text stays on one line.
    /// </summary>
    public static class Serializacao
    {
        public static XmlDocument Serialize(object objeto)
        {
            var serializer = new XmlSerializer(objeto.GetType());
            using (var texto = new StringWriter())
            {
                serializer.Serialize(texto, objeto);
                var documento = new XmlDocument();
                documento.LoadXml(texto.ToString());
                return documento;
            }
        }
    }
}
