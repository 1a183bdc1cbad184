/*
 * Plain data classes for sending a document, with its items, lots and volumes, and for reading the
 * platform's reply. Documento holds lists of Item and Volume, and each Item holds a single Lote.
 * RetEnvioViagem wraps a BodyEnvioViagem that collects several alternative reply shapes in one
 * class, so a reader checks whichever group of fields came back filled. No member holds logic, and
 * most values, including amounts, weights and dates, are plain strings whose format is set by the
 * code that fills them.
 */
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.Exportacao.EnvioViagem.Plataforma
{
    #region Classe de Envio
    /// <summary>
    /// Header of one document; every field except dias_uteis is a string, so numbers and dates are
    /// stored in whatever text form the caller assigns.
    /// </summary>
    public class Documento
    {
        public string tipo_documento { get; set; }
        public string numero_documento { get; set; }
        public string serie_documento { get; set; }
        public string chave_documento { get; set; }
        public string emissao { get; set; }
        /// <summary>
        /// Valor do Documento
        /// </summary>
        public string valor { get; set; }
        public string peso_bruto { get; set; }
        public string peso_liquido { get; set; }
        public string cubagem { get; set; }
        public string qtd_volumes { get; set; }
        public string xml { get; set; }
        public string cnpj { get; set; }
        public string cnpj_emissor { get; set; }
        public string cnpj_transportador { get; set; }
        public string data_sla { get; set; }
        /// <summary>
        /// Nullable, so "not informed" stays distinct from a count of zero working days.
        /// </summary>
        public int? dias_uteis { get; set; }
        public string pedido_interno { get; set; }
        public string pedido_cliente { get; set; }
        public string data_pedido { get; set; }

        /// <summary>
        /// Volumes are a list of their own on the document, not reached through Item; either list
        /// stays null unless it is assigned.
        /// </summary>
        public List<Item> itens { get; set; }
        public List<Volume> volume { get; set; }
    }
    #endregion

    #region Itens do documento
    public class Item
    {
        public string codigo { get; set; }
        public string descricao { get; set; }
        public string quantidade { get; set; }
        public string volumes { get; set; }
        public string peso_bruto { get; set; }
        public string peso_liquido { get; set; }
        public string valor { get; set; }
        public string uom { get; set; }
        public string barcode { get; set; }
        /// <summary>
        /// Each item carries one lot, not a list of lots.
        /// </summary>
        public Lote lote { get; set; }
    }
    #endregion

    #region Lotes dos itens
    public class Lote
    {
        public string cod_fabricante { get; set; }
        public string nome_fabricante { get; set; }
        public string data_fabricante { get; set; }
        public string data_validade { get; set; }
        public string cod_anvisa { get; set; }
        public string lote_codigo { get; set; }
        public string codigo { get; set; }
    }
    #endregion

    #region Volumes dos itens
    public class Volume
    {
        public string codigo { get; set; }
        public string uom { get; set; }
        public string peso_bruto { get; set; }
        public string peso_liquido { get; set; }
        public string barcode { get; set; }
    }
    #endregion


    /// <summary>
    /// Classe Respota Envio
    /// </summary>
    public class RetEnvioViagem
    { 
        /// <summary>
        /// Parsed reply body; identificador sits beside it rather than inside it.
        /// </summary>
        public BodyEnvioViagem body { get; set; }
        public string identificador { get; set; }
    }

    /// <summary>
    /// Retorno Envio Viagem
    /// </summary>
    public class BodyEnvioViagem
    {
        #region Proprieadades

        /// <summary>
        /// Espaco Reservado para Preenchimento em caso de erro
        /// </summary>
        public string erro { get; set; }
        /// <summary>
        /// Typed as object, so the shape of a success payload is left open here.
        /// </summary>
        public object sucesso { get; set; }
        /// <summary>
        /// Erros
        /// </summary>
        public List<string> erros { get; set; }
        #endregion

        #region Outros Formatos


        /// <summary>
        /// Fields for another reply shape; sucess is spelled differently from sucesso, so each
        /// lands in its own member.
        /// </summary>
        public string sucess { get; set; }
        public string error { get; set; }
        public string stepError { get; set; }
        public ErrorMSG errormsg { get; set; }
        #endregion

        #region Retorno para Listagem de Documentos
        /// <summary>
        /// Reply shape for document listings, with one aviso per entry.
        /// </summary>
        public List<Retorno> retorno { get; set; }
        #endregion

        /// <summary>
        /// Differs from body on RetEnvioViagem only by the capital B, and leads to the upload
        /// protocol in UploadRouteResponse.
        /// </summary>
        public Body Body { get; set; }
    }

    public class Body
    {
        public UploadRouteResponse uploadrouteresponse { get; set; }
    }

    public class Retorno
    {
        public string aviso { get; set; }
    }

    public class ErrorMSG
    {
        /// <summary>
        /// ID
        /// </summary>
        public string id { get; set; }
        /// <summary>
        /// MSG
        /// </summary>
        public string msg { get; set; }
        /// <summary>
        /// Reason
        /// </summary>
        public string reason { get; set; }
    }

    public class UploadRouteResponse
    {
        /// <summary>
        /// Besides status, this reply carries protocolo, which its own comment marks as the success
        /// value.
        /// </summary>
        public string status { get; set; }
        /// <summary>
        /// Sucesso
        /// </summary>
        public string protocolo { get; set; }
    }





}
