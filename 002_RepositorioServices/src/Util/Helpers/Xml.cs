using System.Text.RegularExpressions;

namespace Repositorio.Util.Helpers
{
    public static class Xml
    {
        /// <summary>The XML text without its default namespace declarations (xmlns="...").</summary>
        public static string RemoveDefaultNamespaces(string xml)
        {
            return Regex.Replace(xml, @"\s+xmlns\s*=\s*(""[^""]*""|'[^']*')", "");
        }
    }
}
