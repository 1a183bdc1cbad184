/*
 * One additional charge on a trip event. Every numeric field is nullable, so an absent value stays
 * null rather than becoming zero.
 */
using System;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public class retViagemOutroAcrescimo
    {
        public Nullable<decimal> idViagemOutrosAcrescimos { get; set; }
        public Nullable<decimal> numeroDocumento { get; set; }
        public string descricao { get; set; }
        public Nullable<decimal> valor { get; set; }
        public Nullable<decimal> codigoERP { get; set; }
    }
}
