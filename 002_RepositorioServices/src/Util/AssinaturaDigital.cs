/*
 * Finds a signing certificate with its private key in the current user's store and adds an
 * enveloped XML-DSig signature under each element with a given tag. GetCertificado supplies the
 * certificate that AssinaDocumento then needs for its key and, optionally, for KeyInfo. The
 * document is changed in place and also returned. The signature is RSA-SHA1 with a SHA-1 digest
 * and inclusive C14N, fixed in the code.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace DrateVio.Tools.Helpers
{
    /// <summary>Usar_Documento signs the document given.</summary>
    public enum TipoAssinatura { Usar_Documento }

    public enum TipoAlgoritmoAssinatura { SHA1 }

    public static class CertificadoDigital
    {
        /// <summary>The certificate with that serial number and its private key, from the current user's store.</summary>
        public static X509Certificate2 GetCertificado(string numeroSerial)
        {
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                // With validOnly false, expired or untrusted certificates are matched too; of
                // those with the serial number, the first that holds a private key wins.
                var certificado = store.Certificates.Find(X509FindType.FindBySerialNumber, numeroSerial, false)
                    .Cast<X509Certificate2>().FirstOrDefault(x => x.HasPrivateKey);
                if (certificado == null)
                    throw new Exception(string.Format("Certificado digital {0} não encontrado (com chave privada) no repositório do usuário.", numeroSerial));
                return certificado;
            }
            finally
            {
                // The store is closed in the finally block, so it is also closed when the
                // not-found exception is thrown.
                store.Close();
            }
        }
    }

    /// <summary>
    /// Enveloped XML signature (XML-DSig) of the element with the tag: it references the element
    /// that carries the Id attribute (the tag itself or its first child with it) and is appended
    /// to the tag.
    /// </summary>
    public class AssinaturaDigital : IDisposable
    {
        public XmlDocument AssinaDocumento(X509Certificate2 certificado, string tagElemento, XmlDocument documento, TipoAssinatura tipo, bool incluirCertificado, string atributoId, TipoAlgoritmoAssinatura algoritmo, bool removerDeclaracao)
        {
            // The live element list is copied before the loop, so appending signatures cannot
            // change the set being walked.
            var elementos = documento.GetElementsByTagName(tagElemento).Cast<XmlElement>().ToList();
            if (elementos.Count == 0)
                throw new Exception(string.Format("Elemento {0} não encontrado para assinar.", tagElemento));
            foreach (var elemento in elementos)
            {
                // Only the tag itself or its direct children are searched. For example, a CTe tag
                // whose child infCte has Id gets a reference to infCte and a signature under CTe.
                var referenciado = elemento.HasAttribute(atributoId) ? elemento : elemento.ChildNodes.OfType<XmlElement>().FirstOrDefault(x => x.HasAttribute(atributoId));
                if (referenciado == null)
                    throw new Exception(string.Format("Elemento {0} sem o atributo {1}.", tagElemento, atributoId));
                var assinatura = new SignedXml(documento) { SigningKey = certificado.PrivateKey };
                // ComputeSignature resolves this URI through SignedXml's own lookup, which matches
                // attributes named Id, id or ID.
                var referencia = new Reference("#" + referenciado.GetAttribute(atributoId));
                // The enveloped transform leaves the Signature element out of the digest, which
                // matters when the referenced element is the tag itself and so contains the
                // signature.
                referencia.AddTransform(new XmlDsigEnvelopedSignatureTransform());
                referencia.AddTransform(new XmlDsigC14NTransform());
                referencia.DigestMethod = SignedXml.XmlDsigSHA1Url;
                assinatura.AddReference(referencia);
                assinatura.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
                if (incluirCertificado)
                {
                    assinatura.KeyInfo = new KeyInfo();
                    assinatura.KeyInfo.AddClause(new KeyInfoX509Data(certificado));
                }
                assinatura.ComputeSignature();
                // GetXml builds the Signature in a document of its own, so it must be imported
                // before it can be appended here.
                elemento.AppendChild(documento.ImportNode(assinatura.GetXml(), true));
            }
            // Removing the declaration after signing leaves the digests intact, since they cover
            // only the referenced elements.
            if (removerDeclaracao && documento.FirstChild is XmlDeclaration)
                documento.RemoveChild(documento.FirstChild);
            return documento;
        }

        public void Dispose() { }
    }
}
