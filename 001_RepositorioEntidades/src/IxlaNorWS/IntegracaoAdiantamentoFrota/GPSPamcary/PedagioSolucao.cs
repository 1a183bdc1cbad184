namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    //000000000712
    public class PedagioSolucao
    {

        /// <summary>
        /// Essa informaçã so e obrigatoria quando se contrata mais de uma solução
        /// </summary>
        [AtributoCampoPEF(Nome = "id", Tamanho = 1)]
        public SolucaoPedagio id { get; set; }



    }
}
