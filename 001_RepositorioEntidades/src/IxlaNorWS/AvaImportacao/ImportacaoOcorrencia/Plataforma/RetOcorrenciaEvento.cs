/*
 * Describes the reply to an occurrence-event query. A RetOcorrenciaEvento wraps a body that
 * carries error fields, a success value, a list of warnings and a list of OcorrenciaEvento
 * records. Each record holds text fields plus nested Local, Ponto, Item, Abastecimento, Pagamento
 * and Sensor objects. Numeric members are nullable, so a value missing from the reply stays null
 * instead of becoming 0, and most other members are kept as strings without parsing.
 */
using System;
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.AvaImportacao.ImportacaoOcorrencia.Plataforma
{
    public class RetOcorrenciaEvento
    {
        public BodyOcorrenciaEvento body { get; set; }
    }
    public class BodyOcorrenciaEvento
    {
        public string erro { get; set; }
        /// <summary>
        /// Typed as object, so whatever shape arrives for this member is kept without being mapped
        /// to a class, and the caller has to inspect it.
        /// </summary>
        public object sucesso { get; set; } // Objeto
        public List<string> erros { get; set; }
        public string sucess { get; set; }
        public string error { get; set; }
        public string stepError { get; set; }
        public ErrorMSG errormsg { get; set; }
        public string identificador { get; set; }
        /// <summary>
        /// Null until filled, so a reply without records leaves it null and callers must check it
        /// before iterating.
        /// </summary>
        public List<OcorrenciaEvento> ocorrencia_evento { get; set; }
        public List<Retorno> retorno { get; set; }
    }
    public class Retorno
    {
        public string aviso { get; set; }
    }
    public class ErrorMSG
    {
        public string id { get; set; }
        public string msg { get; set; }
        public string reason { get; set; }
    }
    public class OcorrenciaEvento
    {
        public string id_tipo { get; set; }
        public string numero { get; set; }
        public string descricao { get; set; }
        /// <summary>
        /// The dthr members are strings, so no date parsing happens and the text keeps whatever
        /// format and time zone the reply used.
        /// </summary>
        public string dthr_gmt { get; set; }
        public string dthr_registro { get; set; }
        public string dthr_sistema { get; set; }
        public Local local { get; set; }
        public string programada { get; set; }
        public string id_viagem { get; set; }
        public string id_viagem_3nd { get; set; }
        public string id_transportador { get; set; }
        public string transportador { get; set; }
        public string id_veiculo { get; set; }
        public string motorista_veiculo { get; set; }
        public string motorista_nome { get; set; }
        public string odometro { get; set; }
        public string numero_terminal { get; set; }
        public string tecnologia_rastreador { get; set; }
        public string tipo_documento { get; set; }
        public string serie_documento { get; set; }
        public string emissao_documento { get; set; }
        public string pedido_interno { get; set; }
        public string chave_documento { get; set; }
        public string cnpj_documento { get; set; }
        /// <summary>
        /// volume_documento is the only nullable int in OcorrenciaEvento, so null means no value
        /// was given, which is distinct from 0.
        /// </summary>
        public int? volume_documento { get; set; }
        public string numero_documento { get; set; }
        public string id_cliente { get; set; }
        public string nome_cliente { get; set; }
        public string codigo_cliente { get; set; }
        public string codigo_cliente_3nd { get; set; }
        public string id_entrega { get; set; }
        public string id_entrega_3nd { get; set; }
        public string tipodocumento { get; set; }
        public string mensagem { get; set; }
        public string mensagem_latitude { get; set; }
        public string mensagem_longitude { get; set; }
        public string json_adicional { get; set; }
        public string imagem { get; set; }
        public string imagem_link { get; set; }
        public string dthr_assinatura { get; set; }
        public Ponto ponto { get; set; }
        public List<Item> itens { get; set; }   //Array de item
        public Abastecimento abastecimento { get; set; }
        public List<Pagamento> pagamento { get; set; }
        public Sensor sensor { get; set; }
    }
    public class Local
    {
        /// <summary>
        /// Nullable doubles, so a missing coordinate stays null instead of reading as 0, 0.
        /// </summary>
        public double? latitude { get; set; }
        public double? longitude { get; set; }
        public string descricao { get; set; }
    }

    #region Tipos de Ocorrencias Adicionais
    public class Ponto
    {
        public string id_motoajud { get; set; }
        public string id_motoajud_2nd { get; set; }
    }
    public class Item
    {
        public string codigo { get; set; }
        public string descricao { get; set; }
        public string codigoDeBarras { get; set; }
        public double? quantidade { get; set; }
        public string mensagem { get; set; }
        public double? valor { get; set; }
    }
    public class Abastecimento
    {
        /// <summary>
        /// tipo_combustivel here, and tipo and tipo_pix in Pagamento, are kept as bare integers
        /// with no mapping to names.
        /// </summary>
        public int? tipo_combustivel { get; set; }
        public double? litros { get; set; }
        public double? valor { get; set; }
    }
    public class Pagamento
    {
        public int? tipo { get; set; }
        public double? valor { get; set; }
        public string bandeira { get; set; }
        public string nsu { get; set; }
        public string banco { get; set; }
        public string agencia { get; set; }
        public string conta { get; set; }
        public int? tipo_pix { get; set; }
        public string chave_pix { get; set; }
    }
    public class Sensor
    {
        public string valor { get; set; }
        public string mensagem { get; set; }
    }
    #endregion


}
