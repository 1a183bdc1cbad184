using System;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// Pre-invoice read from an interchange file, before it becomes a simple invoice
    /// (TipoDocumento.NotaFiscalSimples).
    /// </summary>
    public class pre_notafiscalsimples
    {
        public string veiculo { get; set; }
        public decimal valortotal { get; set; }
        public DateTime dtemissao { get; set; }
        public DateTime dtvencimento { get; set; }
        public int numero { get; set; }
    }
}
