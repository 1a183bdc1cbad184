/*
 * Entity for the public.ediexportacao table, keyed by a single long sequencia that the application
 * supplies. It holds an export layout's settings: version, delimiters, date and file-name masks,
 * and XML header, namespace and escaping options. Its flags use int, short and bool columns.
 * Required is placed on many value-type fields, but because those fields always have a value,
 * validation only really constrains the required strings.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    [Table(name: "ediexportacao", Schema = "public")]
    public class ediexportacao
    {
        [Key]
        [Column(Order = 0)]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public long sequencia { get; set; }

        /// <summary>
        /// A non-nullable int, so Required always passes and an unset value is 0.
        /// </summary>
        [Required(ErrorMessage = "O campo codigo não foi definido.")]
        public int codigo { get; set; }

        /// <summary>
        /// Required rejects null, empty and whitespace-only strings, and StringLength caps the
        /// value at 7 characters.
        /// </summary>
        [Required(ErrorMessage = "O campo versao não foi definido.")]
        [StringLength(7, ErrorMessage = "O tamanho máximo são 7 caracteres.")]
        public string versao { get; set; }
        public string descricao { get; set; }
        public DateTime? dtinc { get; set; }
        public DateTime? dtalt { get; set; }
        public string observacao { get; set; }

        [Required(ErrorMessage = "O campo tipoedi não foi definido.")]
        public int tipoedi { get; set; }
        /// <summary>
        /// Optional, but when set it cannot be longer than 3 characters.
        /// </summary>
        [StringLength(3, ErrorMessage = "O tamanho máximo são 3 caracteres.")]
        public string delimitador { get; set; }

        /// <summary>
        /// Like the other int flags marked Required, an unset value is stored as 0 and no error is
        /// raised.
        /// </summary>
        [Required(ErrorMessage = "O campo removercaracteresespeciais não foi definido.")]
        public int removercaracteresespeciais { get; set; }
        public string mascaradatapadrao { get; set; }

        [Required(ErrorMessage = "O campo delimitadoriniciofimregistro não foi definido.")]
        public int delimitadoriniciofimregistro { get; set; }
        public int? tipointegracao { get; set; }

        /// <summary>
        /// Together these attributes make exactly one character valid. Because Required rejects a
        /// whitespace-only string, a space as the quote character fails validation.
        /// </summary>
        [Required(ErrorMessage = "O campo caractercitacao não foi definido.")]
        [StringLength(1, ErrorMessage = "O tamanho máximo são 1 caracteres.")]
        public string caractercitacao { get; set; }

        [Required(ErrorMessage = "O campo removerquebradelinha não foi definido.")]
        public int removerquebradelinha { get; set; }
        public int? padraoedi { get; set; }

        [Required(ErrorMessage = "O campo gerarlote não foi definido.")]
        public int gerarlote { get; set; }
        public string mascaranomearquivo { get; set; }

        [Required(ErrorMessage = "O campo gerarcabecalho não foi definido.")]
        public int gerarcabecalho { get; set; }

        /// <summary>
        /// Required rejects null and whitespace, so an empty header string fails validation.
        /// </summary>
        [Required(ErrorMessage = "O campo cabecalhoxml não foi definido.")]
        public string cabecalhoxml { get; set; }

        [Required(ErrorMessage = "O campo utilizarsequenciaescapexml não foi definido.")]
        public int utilizarsequenciaescapexml { get; set; }
        public string namespacepadraoxml { get; set; }

        /// <summary>
        /// This namespace alias must also be non-blank, even though namespacepadraoxml above is
        /// optional.
        /// </summary>
        [Required(ErrorMessage = "O campo apelidonamespacexml não foi definido.")]
        public string apelidonamespacexml { get; set; }

        [Required(ErrorMessage = "O campo utilizarapelidonamespacexmltodoselementos não foi definido.")]
        public int utilizarapelidonamespacexmltodoselementos { get; set; }

        /// <summary>
        /// These fields are short rather than int, so the mapped columns must be compatible with a
        /// 16-bit integer.
        /// </summary>
        [Required(ErrorMessage = "O campo tratardelimitadorcampos não foi definido.")]
        public short tratardelimitadorcampos { get; set; }

        [Required(ErrorMessage = "O campo gerarcodigoregistroxml não foi definido.")]
        public short gerarcodigoregistroxml { get; set; }
        public string nomecomputadorinc { get; set; }
        public string nomecomputadoralt { get; set; }

        /// <summary>
        /// Optional, but when set it cannot be longer than 5 characters.
        /// </summary>
        [StringLength(5, ErrorMessage = "O tamanho máximo são 5 caracteres.")]
        public string finalizadoregistro { get; set; }
        /// <summary>
        /// A non-nullable bool without Required, so an unset value is false.
        /// </summary>
        public bool acumularregistros { get; set; }

        /// <summary>
        /// A short field, so Required is always satisfied and an unset value is 0.
        /// </summary>
        [Required(ErrorMessage = "O campo acaotamanhocampoexcedidoxml não foi definido.")]
        public short acaotamanhocampoexcedidoxml { get; set; }
        /// <summary>
        /// An optional free string with no length limit in this class.
        /// </summary>
        public string versaoediexportacao { get; set; }
    }
}
