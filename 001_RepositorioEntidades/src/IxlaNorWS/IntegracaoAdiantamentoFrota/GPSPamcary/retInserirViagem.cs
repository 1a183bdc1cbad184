/*
 * Trip-insert reply: sucesso, codigo and descricao give the outcome, followed by route data and
 * two Administradora code strings. In that route data, pontoN is a list while postoN is a single
 * object.
 */
using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    public class retInserirViagem
    {
        public bool sucesso { get; set; }

        public int codigo { get; set; }

        public string descricao { get; set; }

        public OrigemDestino destino { get; set; }
        public string digito { get; set; }
        public string id { get; set; }
        public Cidade origemCidade { get; set; }
        public Pedagio pedagio { get; set; }
        public List<OrigemDestino> pontoN { get; set; }
        public PessoaFiscal postoN { get; set; }

        public string codigoErroAdministradora { get; set; }
        public string codigoSituacaoAdministradora { get; set; }
    }
}
