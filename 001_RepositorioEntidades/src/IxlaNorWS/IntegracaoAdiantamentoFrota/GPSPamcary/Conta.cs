namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    //000000000198
    public class Conta
    {

        //000000000199
        [AtributoCampoPEF(Nome = "banco", Tamanho = 4)]
        public int banco { get; set; }

        //000000000212
        [AtributoCampoPEF(Nome = "agencia", Tamanho = 10)]
        public string agencia { get; set; }

        //000000000219
        [AtributoCampoPEF(Nome = "agencia.digito", Tamanho = 1)]
        public string agenciaDigito { get; set; }

        //000000000223
        [AtributoCampoPEF(Nome = "numero", Tamanho = 10)]
        public string numero { get; set; }

        //000000000234
        [AtributoCampoPEF(Nome = "tipo", Tamanho = 1)]
        public TipoConta tipoConta { get; set; }

    }
}
