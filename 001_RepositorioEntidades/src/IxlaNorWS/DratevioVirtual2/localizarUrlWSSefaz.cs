namespace Repositorio.Entidades.IxlaNorWS.DratevioVirtual2
{
    /// <summary>
    /// Entidade utilizada de retorno da função na localização do webservice do SEFAZ.
    /// </summary>
    public class localizarUrlWSSefaz
    {

        public bool erro { get; set; }
        public string mensagem { get; set; }
        public string urlwebservice { get; set; }
    }
}
