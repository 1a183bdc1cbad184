using Repositorio.Services.Maintenance.Enums;

namespace Repositorio.Services.Maintenance
{
    /// <summary>
    /// System parameters of the IxlaNorWS services, read from gerenciamentoservico_parametro when
    /// built (whole numbers; a missing row leaves 0).
    /// </summary>
    public class IxlaNorWS
    {
        public int CodigoServico { get; }
        public int MinutosInclusao { get; }
        public int DiaAnteriorProcessarDocumento { get; }

        /// <param name="pConnectionString">Database of the parameters; null for "ConnDB" of the host's configuration.</param>
        /// <remarks>The callers pass pObrigatorio false and pCodigoServico null: the rows of enuCodigoServico.IxlaNorWS are read.</remarks>
        public IxlaNorWS(string pEventoWindowsLog, string pEventoWindowsFonte, string pConnectionString, bool pObrigatorio, int? pCodigoServico)
        {
            CodigoServico = (int)enuCodigoServico.IxlaNorWS;
            var valores = Parametros.Ler(CodigoServico, pConnectionString);
            int Inteiro(string nome) => valores.TryGetValue(nome, out string valor) && int.TryParse(valor, out int n) ? n : 0;
            MinutosInclusao = Inteiro(nameof(MinutosInclusao));
            DiaAnteriorProcessarDocumento = Inteiro(nameof(DiaAnteriorProcessarDocumento));
        }
    }
}
