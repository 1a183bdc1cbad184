using System;
using Repositorio.Services.Maintenance.Enums;

namespace Repositorio.Services.Maintenance
{
    /// <summary>
    /// System parameters of the IxlaNorWS services, read from gerenciamentoservico_parametro when
    /// built (whole numbers; a missing row leaves 0 unless pObrigatorio).
    /// </summary>
    public class IxlaNorWS
    {
        public string EventoWindowsLog { get; }
        public string EventoWindowsFonte { get; }
        public int CodigoServico { get; }
        public int MinutosInclusao { get; }
        public int DiaAnteriorProcessarDocumento { get; }

        /// <param name="pConnectionString">Database of the parameters; null for "ConnDB" of the host's configuration.</param>
        /// <param name="pObrigatorio">A parameter without a row throws instead of leaving 0.</param>
        /// <param name="pCodigoServico">Service whose rows are read; null for enuCodigoServico.IxlaNorWS.</param>
        public IxlaNorWS(string pEventoWindowsLog, string pEventoWindowsFonte, string pConnectionString, bool pObrigatorio, int? pCodigoServico)
        {
            EventoWindowsLog = pEventoWindowsLog;
            EventoWindowsFonte = pEventoWindowsFonte;
            CodigoServico = pCodigoServico ?? (int)enuCodigoServico.IxlaNorWS;
            var valores = Parametros.Ler(CodigoServico, pConnectionString);
            int Inteiro(string nome)
            {
                if (valores.TryGetValue(nome, out string valor) && int.TryParse(valor, out int n))
                    return n;
                if (pObrigatorio)
                    throw new Exception(string.Format("Parâmetro {0} do serviço {1} não definido.", nome, CodigoServico));
                return 0;
            }
            MinutosInclusao = Inteiro(nameof(MinutosInclusao));
            DiaAnteriorProcessarDocumento = Inteiro(nameof(DiaAnteriorProcessarDocumento));
        }
    }
}
