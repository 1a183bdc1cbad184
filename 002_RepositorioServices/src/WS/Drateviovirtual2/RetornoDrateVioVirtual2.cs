/*
 * Declares the types that XmlSerializer fills from the company web service's answers: a batch
 * result and a simpler success-and-description result. XmlEnum maps the digits the service writes
 * onto the ItemN members, and XmlType puts every type in the service's namespace.
 */
using System;
using System.Xml.Serialization;

namespace Repositorio.Services.WS.Drateviovirtual2
{
    /// <summary>Item1 = processed, Item2 = error, Item3 = processed with warning (1, 2, 3 as the service writes them).</summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum SituacaoProcessamento
    {
        /// <summary>
        /// The text "2" in the XML reads as Item2. Text outside "1" to "3" makes deserialization
        /// throw instead of yielding another value.
        /// </summary>
        [XmlEnum("1")] Item1 = 1,
        [XmlEnum("2")] Item2 = 2,
        [XmlEnum("3")] Item3 = 3,
    }

    /// <summary>Document type of the web service; Item6 = CT-e.</summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public enum TipoDocumento
    {
        /// <summary>
        /// The same digit mapping applies here, from "1" to "6". Any other text fails
        /// deserialization.
        /// </summary>
        [XmlEnum("1")] Item1 = 1,
        [XmlEnum("2")] Item2 = 2,
        [XmlEnum("3")] Item3 = 3,
        [XmlEnum("4")] Item4 = 4,
        [XmlEnum("5")] Item5 = 5,
        [XmlEnum("6")] Item6 = 6,
    }

    /// <summary>Return of a batch operation of the web service (wsdl-style backing fields).</summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class RetornoDrateVioVirtual2
    {
        /// <summary>
        /// Private backing fields are not serialized; XmlSerializer reads and writes only the
        /// public properties below.
        /// </summary>
        private TipoDocumento tipoDocumentoField;
        private int grupoField;
        private int empresaField;
        private string uFField;
        private long numeroLoteField;
        private SituacaoProcessamento situacaoProcessamentoField;
        private string mensagemField;

        /// <summary>
        /// Each element takes its property's name, for example UF.
        /// </summary>
        public TipoDocumento TipoDocumento { get { return tipoDocumentoField; } set { tipoDocumentoField = value; } }
        public int Grupo { get { return grupoField; } set { grupoField = value; } }
        public int Empresa { get { return empresaField; } set { empresaField = value; } }
        public string UF { get { return uFField; } set { uFField = value; } }
        public long NumeroLote { get { return numeroLoteField; } set { numeroLoteField = value; } }
        public SituacaoProcessamento SituacaoProcessamento { get { return situacaoProcessamentoField; } set { situacaoProcessamentoField = value; } }
        public string Mensagem { get { return mensagemField; } set { mensagemField = value; } }
    }

    /// <summary>Return of a single operation: success flag and description.</summary>
    [Serializable]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class RetornoDrateVioVirtual2Simples
    {
        private bool codigoRetornoField;
        private string descricaoRetornoField;

        /// <summary>
        /// The XML text "true", "false", "1" or "0" is accepted here.
        /// </summary>
        public bool CodigoRetorno { get { return codigoRetornoField; } set { codigoRetornoField = value; } }
        public string DescricaoRetorno { get { return descricaoRetornoField; } set { descricaoRetornoField = value; } }
    }
}
