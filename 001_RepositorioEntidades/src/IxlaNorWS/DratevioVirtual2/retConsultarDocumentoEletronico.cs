namespace Repositorio.Entidades.IxlaNorWS.DratevioVirtual2
{
    /// <summary>
    /// Entidade utilizada de retorno da função de busca do documento eletrônico no SEFAZ da SVRS/RS.
    /// </summary>
    public class retConsultarDocumentoEletronico
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
        public string conteudoxml { get; set; }
    }
}
