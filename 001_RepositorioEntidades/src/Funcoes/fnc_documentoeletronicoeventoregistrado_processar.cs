using System;

namespace Repositorio.Entidades.Funcoes
{
    /// <summary>
    /// Row returned by fnc_documentoeletronicoeventoregistrado_processar: the sequencia of the event registered.
    /// </summary>
    public class fnc_documentoeletronicoeventoregistrado_processar
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
        public long? sequencia { get; set; }
    }
}
