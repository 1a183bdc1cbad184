namespace Repositorio.Entidades.IxlaNorWS.Exportacao.EnvioViagem
{
    /// <summary>
    /// This enum is separate from the SyriTix Ambiente; here Producao is 1 and nothing is 0.
    /// </summary>
    public enum Ambiente
    {
        Producao = 1,
        Homologacao = 2
    }
}
