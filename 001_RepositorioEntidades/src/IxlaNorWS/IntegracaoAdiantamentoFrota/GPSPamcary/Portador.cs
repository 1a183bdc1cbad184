/*
 * Holder data in which each property carries an AtributoCampoPEF with a dotted Nome key and a
 * Tamanho; some also add a Mascara or a ValidadorRegex. The dtNascimento Mascara dd/MM/yyyy gives
 * ten characters, for example 05/03/1990, matching its Tamanho of 10. An unset DateTime is
 * DateTime.MinValue, which that mask renders as 01/01/0001.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public class Portador
    {
        [AtributoCampoPEF(Tamanho = 2, Nome = "documento.tipo")]
        public TipoDocumentoPessoa documentotipo { get; set; }

        [AtributoCampoPEF(Tamanho = 20, Nome = "documento.numero")]
        public string documentonumero { get; set; }

        [AtributoCampoPEF(Nome = "rg", Tamanho = 18)]
        public string rg { get; set; }

        [AtributoCampoPEF(Nome = "uf.rg", Tamanho = 2)]
        public string ufrg { get; set; }

        //formato dd/MM/yyyy

        [AtributoCampoPEF(Nome = "data.nascimento", Tamanho = 10, Mascara = "dd/MM/yyyy")]
        public DateTime dtNascimento { get; set; }

        [AtributoCampoPEF(Nome = "nome", Tamanho = 40)]
        public string nome { get; set; }

        [AtributoCampoPEF(Nome = "email", Tamanho = 40)]
        public string email { get; set; }

        [AtributoCampoPEF(Nome = "endereco.logradouro", Tamanho = 40)]
        public string enderecologradouro { get; set; }

        /// <summary>
        /// endereconumero is an int under Tamanho 5, so 12345 fits. A leading zero or a letter
        /// suffix cannot be stored here.
        /// </summary>
        [AtributoCampoPEF(Nome = "endereco.numero", Tamanho = 5)]
        public int endereconumero { get; set; }

        [AtributoCampoPEF(Nome = "endereco.complemento", Tamanho = 15)]
        public string enderecocomplemento { get; set; }

        [AtributoCampoPEF(Nome = "endereco.bairro", Tamanho = 30)]
        public string enderecobairro { get; set; }

        [AtributoCampoPEF(Nome = "endereco.pais", Tamanho = 30)]
        public string enderecopais { get; set; }

        [AtributoCampoPEF(Nome = "endereco.uf", Tamanho = 2)]
        public string enderecouf { get; set; }

        [AtributoCampoPEF(Nome = "endereco.cidade", Tamanho = 30)]
        public string enderecocidade { get; set; }

        /// <summary>
        /// The regex requires exactly eight digits, the same as Tamanho 8: 01310100 matches,
        /// 01310-100 does not.
        /// </summary>
        [AtributoCampoPEF(Nome = "endereco.cep", Tamanho = 8, ValidadorRegex = "^[0-9]{8}$")]
        public string enderecocep { get; set; }

        /// <summary>
        /// The ddd fields have no ValidadorRegex. The numero fields use ^[0-9]+$, which checks that
        /// every character is a digit but not how many, so length falls to Tamanho 8 alone.
        /// </summary>
        [AtributoCampoPEF(Nome = "telefone.ddd", Tamanho = 3)]
        public string telefoneddd { get; set; }

        //Somente numérico

        [AtributoCampoPEF(Nome = "telefone.numero", Tamanho = 8, ValidadorRegex = "^[0-9]+$")]
        public string telefonenumero { get; set; }

        [AtributoCampoPEF(Nome = "celular.ddd", Tamanho = 3)]
        public string celularddd { get; set; }

        //Somente numérico

        [AtributoCampoPEF(Nome = "celular.numero", Tamanho = 8, ValidadorRegex = "^[0-9]+$")]
        public string celularnumero { get; set; }
    }
}
