using System;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public class retPedagio
    {
        /// <summary>
        /// Enum Status Pedagio
        /// </summary>
        /// 
        public StatusPedagio status { get; set; }

        /// <summary>
        /// Mensagem retornado na comunicação com a administradora, usar informativa para mostrar futuros erros que ocorrem durante o preenchimento
        /// </summary>
        public string mensagem { get; set; }

        /// <summary>
        /// Valor Retornado pela integração da Autorização do Pedágio
        /// </summary>
        public Nullable<decimal> valor { get; set; }

        /// <summary>
        /// Caracter de identificação do valepedagio retornado pela integração da Autorização do pedagio
        /// </summary>
        public string protocoloValePedagio { get; set; }
    }
}
