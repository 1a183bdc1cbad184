/*
 * State given only by name, up to 50 characters, for origin, destination and address data.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    /// <summary>
    /// Não Obrigatório
    /// </summary>
    public class Estado
    {

        [AtributoCampoPEF(Nome = "nome", Tamanho = 50)]
        public string nome { get; set; }
    }
}
