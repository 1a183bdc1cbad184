using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Repositorio.Entidades.IxlaNorWS.Exportacao.SyriTix
{
    /// <summary>
    /// Element and namespace are set here explicitly, so the serialized name stays ExtensionContent
    /// even though the class name ends in AR.
    /// </summary>
    [XmlType(TypeName = "ExtensionContent", Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonExtensionComponents-2")]
    public class ExtensionContentAR
    {
        /// <summary>
        /// The header sits in the InvoiceHeaderInfo namespace, not the UBL extension one; each
        /// property below repeats it so its child elements land in that namespace too.
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        public InvoiceHeaderInfoAR InvoiceHeaderInfo { get; set; }
    }



    /// <summary>
    /// Validated through DataAnnotations before export. Required rejects only null or empty values,
    /// and StringLength sets a maximum only, so a value shorter than the stated size still passes.
    /// </summary>
    [XmlType(TypeName = "InvoiceHeaderInfo")]
    public class InvoiceHeaderInfoAR
    {


        /// <summary>
        /// Obrigatório, alfanumérico (9), preenchido pela conta origem da integração informando a origem da Fatura onde a Fatura foi criada.
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [Required(ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.CompanyCode é obrigatório")]
        public string CompanyCode { get; set; }

        /// <summary>
        ///  Obrigatório, alfanumérico (30), preenchido pela conta origem da integração informando o código da Entidade Gerencial na Fatura onde a Fatura foi criada. 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [Required(ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.AccountCode é obrigatório")]
        public string AccountCode { get; set; }

        /// <summary>
        /// Obrigatório, Valor fixo I S O. 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        public string AbbreviatedName { get; set; }

        /// <summary>
        ///  Obrigatório, alfanumérico (30), preenchido pela conta origem da integração informando o número único da Nota. 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [StringLength(30, ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.StatutoryInvoiceNo deve ter no máximo 30 caracteres")]
        public string StatutoryInvoiceNo { get; set; }

        /// <summary>
        /// Obrigatório, Valor fixo N. 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        public string CashInvoiceInd { get; set; }

        /// <summary>
        /// Obrigatório, alfanumérico (7), preenchido pela conta origem da integração informando a data de emissão da respectiva Fatura. A data deve ser no formato yyyyDDD sendo yyyy o ano e DDD a quantidade de Dias desde o primeiro dia do Ano. 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [StringLength(7, ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.ItemDueDate deve ter no máximo 7 caracteres")]
        public string ItemDueDate { get; set; }

        /// <summary>
        /// Obrigatório, alfanumérico (2), preenchido pela conta origem da integração informando o código da Unidade de Operação no ACON praticamente toda Unidade de Negócio. 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [StringLength(2, ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.Branch deve ter no máximo 2 caracteres")]
        public string Branch { get; set; }

        /// <summary>
        /// Obrigatório, alfanumérico (4), preenchido pela conta origem da integração informando o Centro contábil no ACON, praticamente Filial. 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [StringLength(4, ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.Center deve ter no máximo 4 caracteres")]
        public string Center { get; set; }

        /// <summary>
        /// Obrigatório, alfanumérico (4), preenchido pela conta origem da integração informando o Cost Center. 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [StringLength(4, ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.Nobo deve ter no máximo 4 caracteres")]
        public string Nobo { get; set; }

        /// <summary>
        /// Obrigatório, alfanumérico (16), preenchido pela conta origem da integração informando a Processso do ACON. 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [StringLength(16, ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.DocId deve ter no máximo 16 caracteres")]
        public string DocId { get; set; }

        /// <summary>
        /// Obrigatório, alfanumérico (18), preenchido pela conta origem da integração caso o Cliente Pagador pertença a uma entidade gerencial pertencente a uma Apólice.
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [StringLength(18, ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.PolicyNo deve ter no máximo 18 caracteres")]
        public string PolicyNo { get; set; }

        /// <summary>
        /// Obrigatório, alfanumérico (3), preenchido pela conta origem da integração caso o Cliente Pagador pertença a uma entidade gerencial pertencente a uma Apólice.
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [StringLength(3, ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.EndorsementNo deve ter no máximo 3 caracteres")]
        public string EndorsementNo { get; set; }

        /// <summary>
        /// Obrigatório, alfanumérico (3), preenchido pela conta origem da integração caso o Cliente Pagador pertença a uma entidade gerencial pertencente a uma Apólice. 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [StringLength(3, ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.InsurerClass deve ter no máximo 3 caracteres")]
        public string InsurerClass { get; set; }

        /// <summary>
        /// Obrigatório, alfanumérico (10), preenchido pela conta origem da integração caso o Cliente Pagador pertença a uma entidade gerencial pertencente a uma Apólice. 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [StringLength(10, ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.InsurerCode deve ter no máximo 10 caracteres")]
        public string InsurerCode { get; set; }

        /// <summary>
        ///  Obrigatório, alfanumérico (1), permitido o valor fixo 0 (caso exista uma moeda secundária). 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [StringLength(1, ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.LCDecimalPlace deve ter no máximo 1 caracteres")]
        public string LCDecimalPlace { get; set; }

        /// <summary>
        /// Opcional, alfanumérico (1), sempre será 0 (caso exista uma moeda secundária). 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [StringLength(1, ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.FCDecimalPlace deve ter no máximo 1 caracteres")]
        public string FCDecimalPlace { get; set; }

        /// <summary>
        /// Obrigatório, alfanumérico (12), preenchido pela conta origem da integração informando o código do cliente no ACON. 
        /// </summary>
        [XmlElement(Namespace = "http://services.logistica.example/xsd/acon/ubl/InvoiceHeaderInfo/v1")]
        [StringLength(12, ErrorMessage = "Invoice.UBLExtensions.UBLExtension.ExtensionContent.InvoiceHeaderInfo.ClientID deve ter no máximo 12 caracteres")]
        public string ClientID { get; set; }
    }

    /// <summary>
    /// Serialized in the default namespace of whichever serializer writes it, since no namespace is
    /// set here.
    /// </summary>
    public class AdditionalDocumentReference
    {
        public string ID { get; set; }
        public string DocumentType { get; set; }
    }

    public class AccountingSupplierParty
    {
        public Party Party { get; set; }
    }

   
    

    /// <summary>
    /// Amount types below pair a currencyID attribute with the amount as element text, for example
    /// currencyID="BRL" with text 150.00. Valor is a string, so decimal format and separator come
    /// from the caller.
    /// </summary>
    public class TaxTotal
    {
        public TaxAmountAR TaxAmount { get; set; }
        public RoundingAmountAR RoundingAmount { get; set; }
    }
    public class TaxAmountAR
    {
        [XmlAttribute]
        public string currencyID { get; set; }
        [XmlText]
        public string Valor { get; set; }
    }
    public class RoundingAmountAR
    {
        [XmlAttribute]
        public string currencyID { get; set; }
        [XmlText]
        public string Valor { get; set; }
    }

    public class LegalMonetaryTotal
    {
        public PayableRoundingAmountAR PayableRoundingAmount { get; set; }
        public PayableAmountAR PayableAmount { get; set; }
    }
    public class PayableRoundingAmountAR
    {
        [XmlAttribute]
        public string currencyID { get; set; }
        [XmlText]
        public string Valor { get; set; }
    }
    public class PayableAmountAR
    {
        [XmlAttribute]
        public string currencyID { get; set; }
        [XmlText]
        public string Valor { get; set; }
    }

    public class InvoiceLine
    {
        public string ID { get; set; }
        public string Note { get; set; }
        public LineExtensionAmountAR LineExtensionAmount { get; set; }
        public string AccountingCost { get; set; }
        public BillingReference BillingReference { get; set; }   
        /// <summary>
        /// An array with XmlElement is written as repeated DocumentReference elements with no
        /// wrapper; an empty or null array writes none.
        /// </summary>
        [XmlElement(ElementName = "DocumentReference")]
        public DocumentReference[] DocumentReference { get; set; }
        /// <summary>
        /// Uses TaxTotal1, not the TaxTotal class above, so line tax and header tax may have
        /// different shapes.
        /// </summary>
        [XmlElement(ElementName = "TaxTotal")]        
        public  TaxTotal1 TaxTotal { get; set; }
        /// <summary>
        /// Item is a plain string in the aggregate components namespace, written as text with no
        /// child elements.
        /// </summary>
        [XmlElement(Namespace = "urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2")]
        public string Item { get; set; }
        public  Price Price { get; set; }
    }

    public class LineExtensionAmountAR
    {
        [XmlAttribute]
        public string currencyID { get; set; }

        [XmlText]
        public string Valor { get; set; }
    }

    /// <summary>
    /// Same shape as TaxAmountAR; kept as its own type, so changing one leaves the other as it is.
    /// </summary>
    public class TaxAmountAR1
    {
        [XmlAttribute]
        public string currencyID { get; set; }
        [XmlText]
        public string Valor { get; set; }
    }
    public class RoundingAmountAR1
    {
        [XmlAttribute]
        public string currencyID { get; set; }
        [XmlText]
        public string Valor { get; set; }
    }

    public class PriceAmountAR
    {
        [XmlAttribute]
        public string currencyID { get; set; }
        [XmlText]
        public string Valor { get; set; }
    }
}
