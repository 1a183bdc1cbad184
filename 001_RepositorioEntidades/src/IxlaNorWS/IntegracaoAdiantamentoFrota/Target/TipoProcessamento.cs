/*
 * Operation codes 0 to 18 match the Extratta enum name for name and number. This is a separate
 * type, so converting between the two needs a cast through int. NaoDefinido 0 is the default.
 */
namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.Target
{
    public enum TipoProcessamento
    {
        NaoDefinido=0,
        EmissaoViagem=1,
        CancelamentoViagem=2,
        ConsultaViagem=3,
        PagamentoParcela=4,
        AlteracaoParcela=5,
        ConsultaParcela=6,
        CadastroFavorecido=7,
        CadastroVeiculo=8,
        CadastroMotorista=9,
        AlteracaoViagem=10,
        EncerramentoViagem=11,
        AdicionarViagem=12,
        AdicionarPagamento=13,
        CadastroDestinatario=14,
        VincularCartao=15,
        CadastroRota=16,
        ConsultaViagemStatusEmissao=17,
        InterromperViagem=18,
    }
}
