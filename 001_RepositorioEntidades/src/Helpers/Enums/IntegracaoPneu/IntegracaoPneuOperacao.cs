namespace Repositorio.Entidades.Helpers.Enums.IntegracaoPneu
{
    /// <summary>
    /// Lista com as operações de importação que irei realizar no pneu
    /// </summary>
    public enum IntegracaoPneuOperacao
    {
        /// <summary>
        /// No member has the value 0. The values run from 1 to 8 with no gaps, so a new operation
        /// would take 9.
        /// </summary>
        Enviar_Veiculo = 1, 
        Enviar_Marca_Pneu = 2, 
        Enviar_Modelo_Pneu = 3,
        Enviar_Pneu = 4,
        Enviar_Incluir_Pneu_Veiculo = 5,
        Enviar_Remover_Pneu_Veiculo = 6,
        Enviar_Trocar_Pneu = 7,
        Enviar_Filial = 8
    }
}
