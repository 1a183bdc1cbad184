/*
 * Import reply holding a Status plus the list of returned Abastecimento records.
 */
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.CTAPlus
{
    public class RetImportarAbastecimento
    {
        public Status status { get; set; }
        public List<Abastecimento> abastecimentos { get; set; }
    }
}
