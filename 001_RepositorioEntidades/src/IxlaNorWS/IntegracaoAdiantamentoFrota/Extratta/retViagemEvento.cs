/*
 * One trip event in an Extratta reply, holding tax values, token, instruction, event type and
 * lists of other additions and discounts.
 */
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public class retViagemEvento
    {
        public decimal? IRRPF { get; set; }
        public decimal? INSS { get; set; }
        public decimal? SESTSENAT { get; set; }
        public string token { get; set; }
        public string instrucao { get; set; }
        public long? idViagemEvento { get; set; }
        public List<retViagemOutroAcrescimo> outrosAcrescimos { get; set; }
        public List<retViagemOutroDesconto> outrosDescontos { get; set; }
        public TipoEventoViagem tipoEvento { get; set; }
        public string numeroControle { get; set; }

        /// <summary>
        /// Both lists start empty, so callers can add to them or loop over them without a null
        /// check unless null is assigned later.
        /// </summary>
        public retViagemEvento()
        {

            this.outrosAcrescimos = new List<retViagemOutroAcrescimo>();
            this.outrosDescontos = new List<retViagemOutroDesconto>();
        }
    }
}
