namespace Repositorio.Entidades.Helpers.Enums
{
    /// <summary>
    /// Plataforma de Desenvolvimento, Tabelas do Banco ORACLE, POSTGRES
    /// </summary>
    public enum TipoBancoDados
    {
        /// <summary>
        /// No member has the value 0, so an unset field names no database.
        /// </summary>
        PostGreSQL = 1,
        Oracle = 2
    }
}
