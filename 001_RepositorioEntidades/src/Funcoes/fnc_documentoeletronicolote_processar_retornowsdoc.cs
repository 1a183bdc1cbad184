using System;

namespace Repositorio.Entidades.Funcoes
{
    /// <summary>
    /// Item of jsdocumentos: a document of the batch and its situacao (3 = authorized).
    /// </summary>
    public class fnc_documentoeletronicolote_processar_retornowsdoc
    {
        public int situacao { get; set; }
        public int tipodocumento { get; set; }
        public int grupo { get; set; }
        public int empresa { get; set; }
        public int filial { get; set; }
        public int unidade { get; set; }
        public int diferenciadornumero { get; set; }
        public int serie { get; set; }
        public int numero { get; set; }
    }
}
