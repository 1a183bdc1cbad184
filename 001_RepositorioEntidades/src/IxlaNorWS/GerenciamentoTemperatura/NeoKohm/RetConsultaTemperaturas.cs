/*
 * One reading per placa and timestamp. Only data is typed, as a DateTime. set_point, ar_saida,
 * ar_retorno, ambiente, umidade, the coordinates and the sensor fields all stay strings, so any
 * numeric parsing falls to whoever reads them.
 */
using System;

namespace Repositorio.Entidades.IxlaNorWS.GerenciamentoTemperatura.NeoKohm
{
    public class RetConsultaTemperaturas
    {
        public string placa { get; set; }
        public DateTime data { get; set; }
        public string set_point { get; set; }
        public string ar_saida { get; set; }
        public string ar_retorno { get; set; }
        public string ambiente { get; set; }
        public string modo_operacao { get; set; }
        public string longitude { get; set; }
        public string latitude { get; set; }
        public string equipamento { get; set; }
        public string umidade { get; set; }
        public string temperatura_1 { get; set; }
        public string sensor_sobressalente { get; set; }
    }
}
