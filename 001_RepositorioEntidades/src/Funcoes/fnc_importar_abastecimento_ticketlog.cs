namespace Repositorio.Entidades.Funcoes
{
    /// <summary>
    /// Row returned by fnc_importar_abastecimento_ticketlog.
    /// </summary>
    public class fnc_importar_abastecimento_ticketlog
    {
        public bool erro { get; set; }
        public string mensagem { get; set; }
    }
}
