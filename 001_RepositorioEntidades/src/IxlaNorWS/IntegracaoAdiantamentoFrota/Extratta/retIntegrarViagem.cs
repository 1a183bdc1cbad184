/*
 * Trip integration reply: sucesso and mensagem, plus the trip payload in objeto, which is null
 * until assigned.
 */
using System.Xml.Serialization;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Extratta
{
    public class retIntegrarViagem
    {
        public bool sucesso { get; set; }
        public string mensagem { get; set; }
        public objIntegrarViagem objeto { get; set; }

    }
}
