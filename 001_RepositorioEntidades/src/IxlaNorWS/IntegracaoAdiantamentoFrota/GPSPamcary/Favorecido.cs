/*
 * Describes the payee of a trip payment in the GPSPamcary payloads: type, company, documents,
 * birth date, name, address, phones, email, nationality and birthplace codes, payment method, bank
 * account and card. Each property carries an AtributoCampoPEF with its external name, and the
 * nested Empresa, Endereco, Telefone, Conta and Cartao objects tag their own fields the same way.
 * Two properties map to the external name tipo: the enum tipo and the string tipoStr.
 */
using System;
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    //000000000042
    public class Favorecido
    {
        /// <summary>
        /// REQUERIDO PARA PAGAMENTO EM DEBITO EM CONTA
        /// </summary>
        [AtributoCampoPEF(Nome = "tipo")]
        public TipoFavorecido tipo { get; set; }

        /// <summary>
        ///REQUERIDO PARA PAGAMENTO EM DEBITO EM CONTA 
        /// </summary>
        [AtributoCampoPEF(Nome = "empresa")]
        public Empresa empresa { get; set; }

        /// <summary>
        /// Usado para Enviar o TipoFavorecido (Motorista, Capitão...)
        /// </summary>
        [AtributoCampoPEF(Nome = "tipo")]
        public string tipoStr { get; set; }

        /// <summary>
        /// With Tamanho = 1 a count above 9 does not fit the field. The count is nullable, so it
        /// can be left unset.
        /// </summary>
        [AtributoCampoPEF(Tamanho = 1, Nome = "documento.qtde")]
        public Int32? DocumentoQuantidade { get; set; }

        /// <summary>
        /// Nothing here derives DocumentoQuantidade from this list, so the two are filled
        /// separately.
        /// </summary>
        [AtributoCampoPEF(Nome = "documentoN")]
        public List<Documento> documentoN { get; set; }

        //000000000086
        [AtributoCampoPEF(Nome = "data.nascimento", Tamanho = 10, Mascara = "dd/MM/yyyy")]
        public DateTime dtNascimento { get; set; }


        //000000000127
        [AtributoCampoPEF(Nome = "nome", Tamanho = 40)]
        public string nome { get; set; }


        /// <summary>
        /// Endereco here is the GPSPamcary class defined in this namespace, not the Extratta one.
        /// </summary>
        [AtributoCampoPEF(Nome = "endereco")]
        public Endereco endereco { get; set; }




        //000000000170
        [AtributoCampoPEF(Nome = "telefone")]
        public Telefone telefone { get; set; }

        //000000000174
        [AtributoCampoPEF(Nome = "celular")]
        public Telefone celular { get; set; }

        //000000000185
        [AtributoCampoPEF(Nome = "email", Tamanho = 40)]
        public string email { get; set; }

        /// <summary>
        /// 99
        /// </summary>
        [AtributoCampoPEF(Nome = "nacionalidade.id")]
        public Int32? nacionalidadeID { get; set; }

        /// <summary>
        /// 75
        /// </summary>
        [AtributoCampoPEF(Nome = "naturalidade.ibge")]
        public Int32? naturalidadeIBGE { get; set; }


        //000000000192
        /// <summary>
        /// 1- Debito em Conta, 3- Cartão Pamcard, 4- Pamcard Virtual
        /// </summary>
        [AtributoCampoPEF(Nome = "meio.pagamento", Tamanho = 1)]
        public MeioPagamento meioPagamento { get; set; }

        /// <summary>
        /// REQUERIDO PARA PAGAMENTO EM DEBITO EM CONTA
        /// </summary>
        [AtributoCampoPEF(Nome = "conta")]
        public Conta conta { get; set; }

        [AtributoCampoPEF(Nome = "cartao")]
        public Cartao cartao { get; set; }


        /// <summary>
        /// The responsible person's CPF and name have no Tamanho, so the attribute sets no length
        /// for them. The CPF is a string, so leading zeros are kept.
        /// </summary>
        [AtributoCampoPEF(Nome = "consumo.responsavel.cpf")]
        public string consumoResponsavelCPF { get; set; }

        [AtributoCampoPEF(Nome = "consumo.responsavel.nome")]
        public string consumoResponsavelNome { get; set; }
       

    }
}
