using System;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public class retCIOT
    {

        /// <summary>
        /// Read declarado together with resultado: the codes in the summary below distinguish
        /// failure, contingency and manual declaration.
        /// </summary>
        public bool declarado { get; set; }

        /// <summary>
        /// 1 = DECLARADO COM SUCESSO, 2 = FALHA, 3 = DECLARADA EM CONGINOCIA, 4 = NÃO DECLARADO, 5 = MANUALMENTE
        /// </summary>
        public Nullable<int> resultado { get; set; }

        public string mensagem { get; set; }

        /// <summary>
        /// Número CIOT
        /// </summary>
        public string ciot { get; set; }


        /// <summary>
        /// Caracter que verifica se é um CIOT valido
        /// </summary>
        public string verificador { get; set; }

        /// <summary>
        /// Senha para confimar o CIOT na AEB
        /// </summary>
        public string senha { get; set; }

        /// <summary>
        /// True when the declaration was made under contingency (code 3 of resultado).
        /// </summary>
        public bool emContingencia { get; set; }


        /// <summary>
        /// Not nullable, so an undeclared contract reads as DateTime.MinValue, not null.
        /// </summary>
        public DateTime dataDeclaracao { get; set; }

        public string avisoTransportador { get; set; }
    }
}
