/*
 * Maps a predocCTe XML document onto a tree of nested classes and reads it back through
 * Deserialize. The root class holds eight section objects: Ide, Emit, Rem, Dest, Toma,
 * ValorServico, InfAdicionais and Documentos. Each section is a nested class, and some hold
 * further nested classes for addresses, tax details, a service and order items. Deserialize wraps
 * the input string in a StringReader, passes an XmlReader over it to one XmlSerializer kept in a
 * static field, and casts the result to predocCTe. Element names must match property names
 * exactly, and the numeric property types decide which texts parse and which make the whole call
 * throw.
 */
using System;
using System.Xml.Serialization;
using System.IO;

namespace Repositorio.Entidades.IxlaNorWS.AvaImportacao.ImportacaoNotfisXML
{
    #pragma warning disable


    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class predocCTe
    {

        /// <summary>
        /// Each section field below stays null when its element is missing from the XML, because
        /// the serializer only builds a nested object for an element it actually reads. Callers
        /// must check each level before going deeper, for example before reading Emit.Endereco.UF.
        /// </summary>
        private predocCTeIde ideField;

        private predocCTeEmit emitField;

        private predocCTeRem remField;

        private predocCTeDest destField;

        private predocCTeToma tomaField;

        private predocCTeValorServico valorServicoField;

        private predocCTeInfAdicionais infAdicionaisField;

        private predocCTeDocumentos documentosField;

        /// <summary>
        /// Filled from an element named exactly Ide under the root. XML names are case-sensitive,
        /// so an element spelled ide is skipped without error and this property stays null.
        /// </summary>
        public predocCTeIde Ide
        {
            get
            {
                return this.ideField;
            }
            set
            {
                this.ideField = value;
            }
        }

        public predocCTeEmit Emit
        {
            get
            {
                return this.emitField;
            }
            set
            {
                this.emitField = value;
            }
        }

        public predocCTeRem Rem
        {
            get
            {
                return this.remField;
            }
            set
            {
                this.remField = value;
            }
        }

        public predocCTeDest Dest
        {
            get
            {
                return this.destField;
            }
            set
            {
                this.destField = value;
            }
        }

        public predocCTeToma Toma
        {
            get
            {
                return this.tomaField;
            }
            set
            {
                this.tomaField = value;
            }
        }

        /// <summary>
        /// Groups ValorTotal with the Imp and Servicos blocks. The three are read independently, so
        /// a total is accepted even when both detail blocks are absent.
        /// </summary>
        public predocCTeValorServico ValorServico
        {
            get
            {
                return this.valorServicoField;
            }
            set
            {
                this.valorServicoField = value;
            }
        }

        /// <summary>
        /// Null unless the XML contains an InfAdicionais element. When the element is present,
        /// xValor or xCampo can still be null if that child or attribute is missing.
        /// </summary>
        public predocCTeInfAdicionais InfAdicionais
        {
            get
            {
                return this.infAdicionaisField;
            }
            set
            {
                this.infAdicionaisField = value;
            }
        }

        public predocCTeDocumentos Documentos
        {
            get
            {
                return this.documentosField;
            }
            set
            {
                this.documentosField = value;
            }
        }

        /// <summary>
        /// Shared by every Deserialize call in the process. It starts null and is set the first
        /// time the Serializer getter below runs.
        /// </summary>
        private static System.Xml.Serialization.XmlSerializer serializer;

        /// <summary>
        /// Builds the XmlSerializer for predocCTe on first access and returns the same instance
        /// afterwards. The mapping for the whole nested tree is therefore prepared once instead of
        /// on every call.
        /// </summary>
        private static System.Xml.Serialization.XmlSerializer Serializer
        {
            get
            {
                if ((serializer == null))
                {
                    serializer = new System.Xml.Serialization.XmlSerializer(typeof(predocCTe));
                }
                return serializer;
            }
        }

        /// <summary>
        /// Parses one XML string into a predocCTe and catches nothing. A null argument throws
        /// ArgumentNullException from StringReader. The serializer throws InvalidOperationException
        /// for text that is not well-formed XML, for a root other than a namespace-free predocCTe
        /// element, or for a value that does not fit its property type.
        /// </summary>
        public static predocCTe Deserialize(string xml)
        {
            // Declared outside the try so the finally block can see it. It stays null if the
            // constructor throws, which is why the finally checks it before disposing.
            StringReader stringReader = null;
            try
            {
                stringReader = new StringReader(xml);
                // XmlReader.Create uses default settings here, under which a document containing a
                // DTD is rejected. The cast always succeeds after a successful read, because the
                // serializer was built for predocCTe.
                return ((predocCTe)(Serializer.Deserialize(System.Xml.XmlReader.Create(stringReader))));
            }
            finally
            {
                if ((stringReader != null))
                {
                    // Runs whether parsing succeeded or threw, releasing the reader over the input
                    // string.
                    stringReader.Dispose();
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeIde
        {

            /// <summary>
            /// Numero is a uint. Serie, StatusViagem and Tipo are bytes: values outside 0 to 255, or
            /// non-numeric text, make deserialization throw.
            /// </summary>
            private uint numeroField;

            /// <summary>
            /// Serie text such as 001 parses to 1, so leading zeros in the source are not kept.
            /// </summary>
            private byte serieField;

            private byte statusViagemField;

            /// <summary>
            /// Kept as raw text. No date or time parsing happens, so any format passes through
            /// unchanged and an invalid date is not detected.
            /// </summary>
            private string ultimaAtualizacaoField;

            private byte tipoField;

            /// <summary>
            /// An absent Numero element leaves 0, but an empty Numero element throws, because an
            /// empty string is not a valid unsigned number.
            /// </summary>
            public uint Numero
            {
                get
                {
                    return this.numeroField;
                }
                set
                {
                    this.numeroField = value;
                }
            }

            public byte Serie
            {
                get
                {
                    return this.serieField;
                }
                set
                {
                    this.serieField = value;
                }
            }

            public byte StatusViagem
            {
                get
                {
                    return this.statusViagemField;
                }
                set
                {
                    this.statusViagemField = value;
                }
            }

            public string UltimaAtualizacao
            {
                get
                {
                    return this.ultimaAtualizacaoField;
                }
                set
                {
                    this.ultimaAtualizacaoField = value;
                }
            }

            public byte Tipo
            {
                get
                {
                    return this.tipoField;
                }
                set
                {
                    this.tipoField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeEmit
        {

            /// <summary>
            /// CNPJ is text, so punctuation and leading zeros survive exactly as sent. Nothing here
            /// checks its length or digits.
            /// </summary>
            private string cNPJField;

            /// <summary>
            /// Kept as text, so leading zeros and any length are kept.
            /// </summary>
            private string ieField;

            private string razaoSocialField;

            private string xFantField;

            /// <summary>
            /// Fone is a ulong, so only plain digits parse. A number written with spaces,
            /// parentheses or a hyphen makes Deserialize throw, and a leading zero is lost, for
            /// example 011 becomes 11.
            /// </summary>
            private ulong foneField;

            /// <summary>
            /// The Emit address has Rua, Bairro, Cidade and UF but no Numero, unlike the Rem
            /// address.
            /// </summary>
            private predocCTeEmitEndereco enderecoField;

            public string CNPJ
            {
                get
                {
                    return this.cNPJField;
                }
                set
                {
                    this.cNPJField = value;
                }
            }

            public string IE
            {
                get
                {
                    return this.ieField;
                }
                set
                {
                    this.ieField = value;
                }
            }

            public string RazaoSocial
            {
                get
                {
                    return this.razaoSocialField;
                }
                set
                {
                    this.razaoSocialField = value;
                }
            }

            /// <summary>
            /// The property and element name start with a lowercase x, so the XML must use xFant
            /// exactly. An element spelled XFant is ignored and the value stays null.
            /// </summary>
            public string xFant
            {
                get
                {
                    return this.xFantField;
                }
                set
                {
                    this.xFantField = value;
                }
            }

            public ulong Fone
            {
                get
                {
                    return this.foneField;
                }
                set
                {
                    this.foneField = value;
                }
            }

            public predocCTeEmitEndereco Endereco
            {
                get
                {
                    return this.enderecoField;
                }
                set
                {
                    this.enderecoField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeEmitEndereco
        {

            private string ruaField;

            private string bairroField;

            private string cidadeField;

            private string ufField;

            public string Rua
            {
                get
                {
                    return this.ruaField;
                }
                set
                {
                    this.ruaField = value;
                }
            }

            public string Bairro
            {
                get
                {
                    return this.bairroField;
                }
                set
                {
                    this.bairroField = value;
                }
            }

            public string Cidade
            {
                get
                {
                    return this.cidadeField;
                }
                set
                {
                    this.cidadeField = value;
                }
            }

            public string UF
            {
                get
                {
                    return this.ufField;
                }
                set
                {
                    this.ufField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeRem
        {

            private string cNPJField;

            private string razaoSocialField;

            /// <summary>
            /// Follows the same digits-only rule as Emit.Fone. A missing Fone leaves 0, which
            /// cannot be told apart from a zero that was actually sent.
            /// </summary>
            private ulong foneField;

            private predocCTeRemEndereco enderecoField;

            public string CNPJ
            {
                get
                {
                    return this.cNPJField;
                }
                set
                {
                    this.cNPJField = value;
                }
            }

            public string RazaoSocial
            {
                get
                {
                    return this.razaoSocialField;
                }
                set
                {
                    this.razaoSocialField = value;
                }
            }

            public ulong Fone
            {
                get
                {
                    return this.foneField;
                }
                set
                {
                    this.foneField = value;
                }
            }

            public predocCTeRemEndereco Endereco
            {
                get
                {
                    return this.enderecoField;
                }
                set
                {
                    this.enderecoField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeRemEndereco
        {

            private string ruaField;

            /// <summary>
            /// Numero is a ushort, range 0 to 65535. A value such as 70000, or text such as S/N,
            /// makes the whole document fail, not only this field.
            /// </summary>
            private ushort numeroField;

            private string bairroField;

            private string cidadeField;

            private string ufField;

            public string Rua
            {
                get
                {
                    return this.ruaField;
                }
                set
                {
                    this.ruaField = value;
                }
            }

            public ushort Numero
            {
                get
                {
                    return this.numeroField;
                }
                set
                {
                    this.numeroField = value;
                }
            }

            public string Bairro
            {
                get
                {
                    return this.bairroField;
                }
                set
                {
                    this.bairroField = value;
                }
            }

            public string Cidade
            {
                get
                {
                    return this.cidadeField;
                }
                set
                {
                    this.cidadeField = value;
                }
            }

            public string UF
            {
                get
                {
                    return this.ufField;
                }
                set
                {
                    this.ufField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeDest
        {

            /// <summary>
            /// Dest carries CNPJ, RazaoSocial and an address with no Numero, and it has no Fone
            /// member.
            /// </summary>
            private string cNPJField;

            private string razaoSocialField;

            private predocCTeDestEndereco enderecoField;

            public string CNPJ
            {
                get
                {
                    return this.cNPJField;
                }
                set
                {
                    this.cNPJField = value;
                }
            }

            public string RazaoSocial
            {
                get
                {
                    return this.razaoSocialField;
                }
                set
                {
                    this.razaoSocialField = value;
                }
            }

            public predocCTeDestEndereco Endereco
            {
                get
                {
                    return this.enderecoField;
                }
                set
                {
                    this.enderecoField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeDestEndereco
        {

            private string ruaField;

            private string bairroField;

            private string cidadeField;

            private string ufField;

            public string Rua
            {
                get
                {
                    return this.ruaField;
                }
                set
                {
                    this.ruaField = value;
                }
            }

            public string Bairro
            {
                get
                {
                    return this.bairroField;
                }
                set
                {
                    this.bairroField = value;
                }
            }

            public string Cidade
            {
                get
                {
                    return this.cidadeField;
                }
                set
                {
                    this.cidadeField = value;
                }
            }

            public string UF
            {
                get
                {
                    return this.ufField;
                }
                set
                {
                    this.ufField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeToma
        {

            /// <summary>
            /// Toma has only CNPJ and RazaoSocial, with no address or phone.
            /// </summary>
            private string cNPJField;

            private string razaoSocialField;

            public string CNPJ
            {
                get
                {
                    return this.cNPJField;
                }
                set
                {
                    this.cNPJField = value;
                }
            }

            public string RazaoSocial
            {
                get
                {
                    return this.razaoSocialField;
                }
                set
                {
                    this.razaoSocialField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeValorServico
        {

            /// <summary>
            /// Decimals are read in the invariant format: 1500.75 parses, while 1500,75 or 1.500,75
            /// throws. A missing ValorTotal leaves 0.
            /// </summary>
            private decimal valorTotalField;

            private predocCTeValorServicoImp impField;

            private predocCTeValorServicoServicos servicosField;

            public decimal ValorTotal
            {
                get
                {
                    return this.valorTotalField;
                }
                set
                {
                    this.valorTotalField = value;
                }
            }

            public predocCTeValorServicoImp Imp
            {
                get
                {
                    return this.impField;
                }
                set
                {
                    this.impField = value;
                }
            }

            public predocCTeValorServicoServicos Servicos
            {
                get
                {
                    return this.servicosField;
                }
                set
                {
                    this.servicosField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeValorServicoImp
        {

            /// <summary>
            /// CST is a byte, so text such as 00 reads as 0. The leading zero cannot be recovered
            /// from the number afterwards.
            /// </summary>
            private byte cSTField;

            /// <summary>
            /// ICMSSN follows the same byte rule: 0 to 255, digits only, and an empty element
            /// throws.
            /// </summary>
            private byte iCMSSNField;

            private predocCTeValorServicoImpDetalhes detalhesField;

            public byte CST
            {
                get
                {
                    return this.cSTField;
                }
                set
                {
                    this.cSTField = value;
                }
            }

            public byte ICMSSN
            {
                get
                {
                    return this.iCMSSNField;
                }
                set
                {
                    this.iCMSSNField = value;
                }
            }

            public predocCTeValorServicoImpDetalhes Detalhes
            {
                get
                {
                    return this.detalhesField;
                }
                set
                {
                    this.detalhesField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeValorServicoImpDetalhes
        {

            private decimal valorICMSField;

            private decimal baseDeCalculoICMSField;

            /// <summary>
            /// The three decimals are stored exactly as given. Nothing here derives one from the
            /// others or checks that they agree, so a base of 1000.00, a rate of 12.00 and a value
            /// of 5.00 are all accepted together.
            /// </summary>
            private decimal aliquotaICMSField;

            public decimal ValorICMS
            {
                get
                {
                    return this.valorICMSField;
                }
                set
                {
                    this.valorICMSField = value;
                }
            }

            public decimal BaseDeCalculoICMS
            {
                get
                {
                    return this.baseDeCalculoICMSField;
                }
                set
                {
                    this.baseDeCalculoICMSField = value;
                }
            }

            public decimal AliquotaICMS
            {
                get
                {
                    return this.aliquotaICMSField;
                }
                set
                {
                    this.aliquotaICMSField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeValorServicoServicos
        {

            /// <summary>
            /// Servicos wraps one Servico object, not a list.
            /// </summary>
            private predocCTeValorServicoServicosServico servicoField;

            public predocCTeValorServicoServicosServico Servico
            {
                get
                {
                    return this.servicoField;
                }
                set
                {
                    this.servicoField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeValorServicoServicosServico
        {

            /// <summary>
            /// Valor follows the invariant decimal rule described for ValorTotal, and Descricao is
            /// free text.
            /// </summary>
            private decimal valorField;

            private string descricaoField;

            public decimal Valor
            {
                get
                {
                    return this.valorField;
                }
                set
                {
                    this.valorField = value;
                }
            }

            public string Descricao
            {
                get
                {
                    return this.descricaoField;
                }
                set
                {
                    this.descricaoField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeInfAdicionais
        {

            /// <summary>
            /// xValor is read from a child element, while xCampo below comes from an attribute, as
            /// in &lt;InfAdicionais
            /// xCampo="A"&gt;&lt;xValor&gt;B&lt;/xValor&gt;&lt;/InfAdicionais&gt;.
            /// </summary>
            private string xValorField;

            private string xCampoField;

            public string xValor
            {
                get
                {
                    return this.xValorField;
                }
                set
                {
                    this.xValorField = value;
                }
            }

            /// <summary>
            /// Makes xCampo an attribute of InfAdicionais. A child element named xCampo would be
            /// ignored and leave this property null.
            /// </summary>
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public string xCampo
            {
                get
                {
                    return this.xCampoField;
                }
                set
                {
                    this.xCampoField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeDocumentos
        {

            /// <summary>
            /// Holds one array entry per Ordem element, in document order.
            /// </summary>
            private predocCTeDocumentosOrdem[] ordemField;

            /// <summary>
            /// Maps each Ordem element found directly inside Documentos to one array item, with no
            /// wrapping list element. For example, three Ordem children give an array of length 3.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute("Ordem")]
            public predocCTeDocumentosOrdem[] Ordem
            {
                get
                {
                    return this.ordemField;
                }
                set
                {
                    this.ordemField = value;
                }
            }
        }

        [System.SerializableAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
        public partial class predocCTeDocumentosOrdem
        {

            /// <summary>
            /// IDOrdem is plain text with no format check.
            /// </summary>
            private string iDOrdemField;

            private string chaveField;

            public string IDOrdem
            {
                get
                {
                    return this.iDOrdemField;
                }
                set
                {
                    this.iDOrdemField = value;
                }
            }

            /// <summary>
            /// Chave is declared with the XML Schema integer type but stored as a string, so a long
            /// run of digits is held without any numeric range limit.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute(DataType = "integer")]
            public string Chave
            {
                get
                {
                    return this.chaveField;
                }
                set
                {
                    this.chaveField = value;
                }
            }
        }
    }




    #pragma warning restore
}
