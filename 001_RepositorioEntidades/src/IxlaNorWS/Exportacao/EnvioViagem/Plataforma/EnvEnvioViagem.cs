/*
 * Shapes the trip-send request: one EnvEnvioViagem root holds the header scalars. Nested objects
 * then carry a transportador, an embarcador, a condutor list, one tracionador, a reboque list, an
 * origem, a destino and a ponto_parada list. Every type here is a plain get/set container with no
 * logic, so nothing in this file enforces required fields, formats or ordering. Dates are strings
 * throughout, so their format is whatever the caller writes. Nullable ints let an unset id or code
 * stay null instead of reading as 0.
 */
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.Exportacao.EnvioViagem.Plataforma
{
    public class EnvEnvioViagem
    {
        #region [Header]

        /// <summary>
        /// Credentials travel inside the body as plain strings: solicitante_id with
        /// solicitante_token, plus usuario, senha and a separate token field.
        /// </summary>
        public string solicitante_id { get; set; }
        public string solicitante_token { get; set; }
        /// <summary>
        /// cliente_id, fornecedor_id and tipo_operacao are int?, so leaving one unset keeps null,
        /// which stays distinct from an explicit 0.
        /// </summary>
        public int? cliente_id { get; set; }
        public string cliente_documento { get; set; }
        public int? fornecedor_id { get; set; }
        public string usuario { get; set; }
        public string senha { get; set; }
        public string token { get; set; }
        public string numero_viagem { get; set; }
        public int? tipo_operacao { get; set; }
        public string observacoes { get; set; }
        /// <summary>
        /// Both forecast dates are free-form strings and are never converted to DateTime here, so
        /// the caller must write them in the format the receiving service expects.
        /// </summary>
        public string data_previsao_inicio { get; set; }
        public string data_previsao_fim { get; set; }

        #endregion [Header]

        #region [Transportador]

        public Transportador transportador { get; set; }

        #endregion [Transportador]

        #region [Embarcador]

        public Embarcador embarcador { get; set; }

        #endregion [Embarcador]

        #region [Condutores]

        /// <summary>
        /// condutor is a list while tracionador is a single object, so one trip carries any number
        /// of drivers but only one tractor slot, which may be null.
        /// </summary>
        public List<Condutor> condutor { get; set; }

        #endregion [Condutores]

        #region [Tratores]

        public Tracionador tracionador { get; set; }

        #endregion [Tratores]

        #region [Carretas]

        /// <summary>
        /// Reboque.ordem carries each trailer's position. Nothing links it to the list index or
        /// checks it for duplicates, so list order and ordem can differ.
        /// </summary>
        public List<Reboque> reboque { get; set; }

        #endregion [Carretas]

        #region [Origem]

        public Origem origem { get; set; }

        #endregion [Origem]

        #region [Destino]

        public Destino destino { get; set; }

        #endregion [Destino]

        #region [Paradas]

        /// <summary>
        /// Each stop carries its own sequencia number, independent of its list position, just as
        /// trailers carry ordem.
        /// </summary>
        public List<PontoParada> ponto_parada { get; set; }

        #endregion [Paradas]
    }

    public class Transportador
    {
        public int? pais_origem { get; set; }
        public string documento_identificador { get; set; }
        public string nome { get; set; }
        public string codigo { get; set; }
        public string razao { get; set; }
    }

    public class Embarcador
    {
        public int? pais_origem { get; set; }
        public string documento_identificador { get; set; }
        public string razao { get; set; }
    }

    public class Condutor
    {
        public int? pais_origem { get; set; }
        public string documento_identificador { get; set; }
        public string nome { get; set; }
        public int? tipo_contrato_mdm { get; set; }
        public string ddd_telefone { get; set; }
        public string numero_telefone { get; set; }
        public string usuario { get; set; }
        public string cnh { get; set; }
        public string vencimento { get; set; }
    }

    public class Tracionador
    {
        public int? pais_origem { get; set; }
        public string identificador { get; set; }
        public int? tipo_contrato { get; set; }
        public int? empresa_device_rastreamento { get; set; }
        public string numero_device_rastreamento { get; set; }
        public string vencimento { get; set; }
        public string tipo_veiculo { get; set; }
    }

    public class Reboque
    {
        public int? ordem { get; set; }
        public int? pais_origem { get; set; }
        public string identificador { get; set; }
        public int? tipo_contrato { get; set; }
    }

    public class PontoParada
    {
        public int? sequencia { get; set; }
        public string tipo { get; set; }
        public int? pais { get; set; }
        public string documento_identificador { get; set; }
        public string nome { get; set; }
        public string endereco_uf { get; set; }
        public int? codigo_cidade { get; set; }
        public string endereco_cep { get; set; }
        public string nome_bairro { get; set; }
        public string nome_rua { get; set; }
        public string numero { get; set; }
        /// <summary>
        /// latitude and longitude are strings rather than decimals, so the caller decides their
        /// precision and decimal separator.
        /// </summary>
        public string latitude { get; set; }
        public string longitude { get; set; }
        public string previsao_chegada { get; set; }
        public string previsao_saida { get; set; }
        public Cliente cliente { get; set; }
        public List<Documento> documento { get; set; }
        /// <summary>
        /// campo_controle1 to campo_controle10 are ten string slots whose meaning this type does
        /// not fix.
        /// </summary>
        public string campo_controle1 { get; set; }
        public string campo_controle2 { get; set; }
        public string campo_controle3 { get; set; }
        public string campo_controle4 { get; set; }
        public string campo_controle5 { get; set; }
        public string campo_controle6 { get; set; }
        public string campo_controle7 { get; set; }
        public string campo_controle8 { get; set; }
        public string campo_controle9 { get; set; }
        public string campo_controle10 { get; set; }
        public Temperatura temperatura { get; set; }
        public Rota rota { get; set; }
    }
}
