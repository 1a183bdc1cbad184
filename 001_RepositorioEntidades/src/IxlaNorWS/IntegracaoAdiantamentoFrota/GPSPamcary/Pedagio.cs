using System;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    //000000000643
    public class Pedagio
    {
        /// <summary>
        /// Valor do Pedagio
        /// </summary>
        //000000000652
        [AtributoCampoPEF(Nome = "valor", Tamanho = 11, Decimais = 2)]
        public decimal? valor { get; set; }

        /// <summary>
        /// Status do Pedagio
        /// </summary>
        //000000000660
        [AtributoCampoPEF(Nome = "status.id")]
        public StatusPedagio statusId { get; set; }

        //000000000693
        [AtributoCampoPEF(Nome = "roteirizar")]
        public bool roteirizar { get; set; }

        //000000000695
        [AtributoCampoPEF(Nome = "obter.praca")]
        public bool obterPraca { get; set; }

        //000000000697
        [AtributoCampoPEF(Nome = "obter.rota")]
        public bool obterRota { get; set; }

        //000000000700
        [AtributoCampoPEF(Nome = "utiliza.saldo")]
        public bool utilizaSaldo { get; set; }

        //000000000701
        /// <summary>
        /// Próximo Online
        /// </summary>
        [AtributoCampoPEF(Nome = "idavolta")]
        public bool idaVolta { get; set; }

        //000000000704
        [AtributoCampoPEF(Nome = "caminho")]
        public CaminhoPedagio caminho { get; set; }

        //000000000706
        [AtributoCampoPEF(Nome = "obter.uf")]
        public bool obterUF { get; set; }

        //000000000709
        /// <summary>
        /// Próximo Online
        /// </summary>
        [AtributoCampoPEF(Nome = "cartao")]
        public Cartao cartao { get; set; }

        //000000000712
        [AtributoCampoPEF(Nome = "solucao")]
        public PedagioSolucao solucao { get; set; }

        //000000000727
        /// <summary>
        /// OBS VER a documentação do emissor tag, por enquato apenas 67 será utilizado
        /// </summary>
        [AtributoCampoPEF(Nome = "tag.emissor.id")]
        public Int32 tagEmissorId { get; set; }



    }
}
