namespace Repositorio.Entidades.Funcoes
{
    /// <summary>
    /// Row returned by fnc_coleta_processar_importacao_arquivoedi_notfis.
    /// </summary>
    public class fnc_coleta_processar_importacao_arquivoedi_notfis
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
    }
}
