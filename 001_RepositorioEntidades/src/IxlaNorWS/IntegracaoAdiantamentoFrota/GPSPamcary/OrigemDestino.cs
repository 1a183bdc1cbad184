/*
 * One route point for the trip's pontoN list, grouping country, state and city, each null until
 * set.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public class OrigemDestino
    {
        [AtributoCampoPEF(Nome = "pais")]
        public Pais pais { get; set; }

        [AtributoCampoPEF(Nome = "estado")]
        public Estado estado { get; set; }

        [AtributoCampoPEF(Nome = "cidade")]
        public Cidade cidade { get; set; }

    }
}
