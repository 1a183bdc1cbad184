/*
 * Reply to a temperature update, with title, status and detail as text and codigo, id and numcarga
 * identifying the result. The string status and the int codigo share the same HTTP-response
 * description.
 */
namespace Repositorio.Entidades.IxlaNorWS.GerenciamentoTemperatura.NeoKohm
{
    public class RetAtualizarTemperatura
    {
        #region [Propriedades Neo Konh]

        [System.ComponentModel.Description("Titulo")]
        public string title { get; set; }

        [System.ComponentModel.Description("Resposta HTTP")]
        public string status { get; set; }

        [System.ComponentModel.Description("Detalhe do erro")]
        public string detail { get; set; }

        [System.ComponentModel.Description("Resposta HTTP")]
        public int codigo { get; set; }

        [System.ComponentModel.Description("ID da carga")]
        public int id { get; set; }

        [System.ComponentModel.Description("Nome da carga")]
        public string numcarga { get; set; }

        #endregion [Propriedades Neo Konh]
    }
}
