using Repositorio.Services.Maintenance.Enums;

namespace Repositorio.Services.Maintenance
{
    /// <summary>
    /// Parameters of the AvaEDISvc3 service, read from gerenciamentoservico_parametro when built:
    /// the log switches (true/false; a missing row is false).
    /// </summary>
    public class AvaEDISvc3
    {
        public bool logDebug { get; }
        public bool logError { get; }
        public bool logWarning { get; }
        public bool logSQL { get; }

        /// <param name="pConnectionString">Database of the parameters; null for "ConnDB" of the host's configuration.</param>
        public AvaEDISvc3(string pEventoWindowsLog, string pEventoWindowsFonte, string pConnectionString)
        {
            var valores = Parametros.Ler((int)enuCodigoServico.AvaEDISvc3, pConnectionString);
            logDebug = Parametros.Logico(valores, nameof(logDebug));
            logError = Parametros.Logico(valores, nameof(logError));
            logWarning = Parametros.Logico(valores, nameof(logWarning));
            logSQL = Parametros.Logico(valores, nameof(logSQL));
        }
    }
}
