/*
 * City in the GPSPamcary payloads, given by name, IBGE code and postal code. ibge is a nullable
 * int, so an unset code stays null instead of 0, and cep carries the Resolucao5867_2019 flag.
 */
using System;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public class Cidade
    {
        /// <summary>
        /// Não e Obrigatorio
        /// </summary>
        //000000000038
        [AtributoCampoPEF(Nome = "nome", Tamanho = 50)]
        public string nome { get; set; }



        /// <summary>
        /// Obrigatorio
        /// </summary>
        //000000000095
        //000000000180
        //000000000442
        //000000000452
        //000000000683
        [AtributoCampoPEF(Nome = "ibge")]
        public Int32? ibge { get; set; }

        /// <summary>
        /// Não e Obrigatorio
        /// </summary>
        //000000000473
        //000000000483
        [AtributoCampoPEF(Nome = "cep", Resolucao5867_2019 = true)]
        public string cep { get; set; }

    }
}
