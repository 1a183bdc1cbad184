using System;

namespace Repositorio.Entidades.Funcoes
{
    /// <summary>
    /// Additional fields of fnc_documentoeletronicoeventoregistrado_processar for an event already answered.
    /// </summary>
    public class envFncDocEleEventoRegCamposAdicionais
    {
        public long? numeroprotocolo { get; set; }
        public string descricaostatusresposta { get; set; }
    }
}
