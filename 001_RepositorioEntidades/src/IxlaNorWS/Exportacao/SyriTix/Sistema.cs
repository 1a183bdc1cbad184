namespace Repositorio.Entidades.IxlaNorWS.Exportacao.SyriTix
{
    public enum Sistema
    {
        TODOS = 0,
        DRATEVIO = 1,
        BROKER = 2,
        NALTHUS = 3
    }
}
