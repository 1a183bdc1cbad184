namespace Repositorio.Entidades.IxlaNorWS.AvaImportacao.ImportacaoOcorrencia
{
    /// <summary>
    /// Classe utilizada no retorno dos WS formado por Erro e Mensagem.
    /// </summary>
    public class RetornoWS
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
    }
}
