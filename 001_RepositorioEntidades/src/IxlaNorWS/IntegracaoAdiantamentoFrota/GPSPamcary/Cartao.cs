namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    //000000000325
    public class Cartao
    {
        /// <summary>
        /// Nr cartão obtido pelo cadastro de favorecido
        /// </summary>
        //000000000326
        [AtributoCampoPEF(Nome = "numero", Tamanho = 16)]
        public string numero { get; set; }

        //000000000876
        [AtributoCampoPEF(Nome = "portador")]
        public Portador portador { get; set; }

        /// <summary>
        /// Não e Obrigatorio, Pamcarp Simples
        /// </summary>
        [AtributoCampoPEF(Nome = "empresa.cnpj", Tamanho = 14)]
        public string empresacnpj { get; set; }

        
        /// <summary>
        /// Não e Obrigatorio, Pamcarp Simples
        /// </summary>
        [AtributoCampoPEF(Nome = "empresa.nome", Tamanho = 50)]
        public string empresanome { get; set; }

        /// <summary>
        /// Não e Obrigatorio, Pamcarp Simples
        /// </summary>
        [AtributoCampoPEF(Nome = "empresa.rntrc", Tamanho = 50)]
        public string empresarntrc { get; set; }
    }
}
