using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    /// <summary>
    /// Trip payload returned on integration: ids, tax values, events, contract code, toll and
    /// document ids.
    /// </summary>
    public class objIntegrarViagem
    {
        public decimal idViagem { get; set; }

        /// <summary>
        /// Identificador único da viagem no EBS Extrata
        /// </summary>
        public Nullable<decimal> idsViagemEsbelecimento { get; set; }


        /// <summary>
        /// Valor do IRRPF
        /// </summary>
        public Nullable<decimal> IRRPF { get; set; }

        /// <summary>
        /// Valor do INSS
        /// </summary>
        public Nullable<decimal> INSS { get; set; }

        /// <summary>
        /// Valor do SESTSENAT
        /// </summary>
        public Nullable<decimal> SESTSENAT { get; set; }

        /// <summary>
        /// Unlike retViagemEvento's own lists, nothing here initialises these collections, so
        /// eventos and idsViagemDocumento may be null after deserialisation.
        /// </summary>
        public List<retViagemEvento> eventos { get; set; }


        /// <summary>
        /// Dados da viagem 
        /// </summary>
        public retCIOT ciot { get; set; }



        public retPedagio pedagio { get; set; }
        /// <summary>
        /// Each entry pairs the provider document id with the document number sent.
        /// </summary>
        public List<retDocumentoFiscal> idsViagemDocumento { get; set; }
    }
}
