namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAbastecimento.CTAPlus
{
    // Property types of the messages beside them; no field of theirs is read or written yet.
    public class Posto { }
}
