/*
 * Extratta address record. The using directive brings in the GPSPamcary Pais, Estado and Cidade
 * classes for its nested location objects. GPSPamcary also defines an Endereco, but inside this
 * namespace the name resolves to this class, because types of the enclosing namespace take
 * precedence over those imported by a using directive.
 */
using Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public class Endereco
    {
        public decimal idProprietario { get; set; }

        public decimal idEmpresa { get; set; }

        public int idEndereco { get; set; }

        public string cep { get; set; }

        public string endereco { get; set; }

        public string complemento { get; set; }

        public int numero { get; set; }

        public string bairro { get; set; }

        public decimal idCidade { get; set; }

        public int idEstado { get; set; }

        public int idPais { get; set; }

        /// <summary>
        /// Nothing in this class keeps the nested objects in step with idPais, idEstado and
        /// idCidade, so each pair is set separately.
        /// </summary>
        public Pais pais { get; set; }

        public Estado estado { get; set; }

        public Cidade cidade { get; set; }
    }
}
