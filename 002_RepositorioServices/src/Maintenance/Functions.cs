namespace Repositorio.Services.Maintenance
{
    public class Functions
    {
        /// <summary>
        /// Situation of a document of an electronic document batch; EventoNaoConsiderado is the one
        /// the tax authority's authorization leaves (cStat situation 3), after which the document
        /// goes on to the insurance endorsement.
        /// </summary>
        public enum enumSituacaoDocEletronico
        {
            EventoNaoConsiderado = 3
        }
    }
}
