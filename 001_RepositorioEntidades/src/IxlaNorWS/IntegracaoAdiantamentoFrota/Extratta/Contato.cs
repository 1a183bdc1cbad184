/*
 * Holds one contact's phone, mobile and email, linked to an owner and a company by decimal ids and
 * identified by its own integer id.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public class Contato
    {
        public decimal idProprietario { get; set; }

        public decimal idEmpresa { get; set; }

        public int idContato { get; set; }

        public string telefone { get; set; }

        public string celular { get; set; }

        public string email { get; set; }
    }
}
