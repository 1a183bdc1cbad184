/*
 * Abstract phone base for Favorecido's telefone and celular, holding carrier id, area code and
 * number. It cannot be instantiated, so a concrete subclass is needed to fill these fields.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    //000000000170
    //000000000174
    public abstract class Telefone
    {

        [AtributoCampoPEF(Nome = "operadora.id", Tamanho = 2)]
        public int operadoraid { get; set; }

        [AtributoCampoPEF(Nome = "ddd", Tamanho = 3)]
        public string ddd { get; set; }

        [AtributoCampoPEF(Nome = "numero", Tamanho = 8, ValidadorRegex = "^[0-9]+$")]
        public string numero { get; set; }


    }
}
