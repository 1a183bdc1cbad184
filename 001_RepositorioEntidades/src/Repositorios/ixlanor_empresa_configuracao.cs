/*
 * Carries company-level settings under a caller-assigned int id, with grupo and empresa as
 * required columns. Most settings are int switches and codes. The rest are report and service
 * URLs, an e-mail copy address, REINF fields, a proxy server address, port and login, and service
 * access tokens. Required settings are non-nullable ints that become 0 when unset, while optional
 * ones are nullable and stay null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Repositorio.Entidades.Repositorios
{
    /// <summary>
    /// Maps ixlanor.empresa_configuracao, one row of settings per group and company pair.
    /// </summary>
    [Table("empresa_configuracao", Schema = "ixlanor")]
    public class ixlanor_empresa_configuracao
    {
        [Column(Order = 0), Key]
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int id { get; set; }
        /// <summary>
        /// grupo and empresa are plain required columns, and no index or key annotation here makes
        /// the pair unique.
        /// </summary>
        [Required(ErrorMessage = "O campo grupo não foi definido.")]
        public int grupo { get; set; }
        [Required(ErrorMessage = "O campo empresa não foi definido.")]
        public int empresa { get; set; }
        [Required(ErrorMessage = "O campo permitircentrocustoativopassivo não foi definido.")]
        public int permitircentrocustoativopassivo { get; set; }
        public string urlrelatorio { get; set; }
        [Required(ErrorMessage = "O campo incluirparadatrajetoautomaticamente não foi definido.")]
        public int incluirparadatrajetoautomaticamente { get; set; }
        [Required(ErrorMessage = "O campo replicarprodutoentreempresas não foi definido.")]
        public int replicarprodutoentreempresas { get; set; }
        [Required(ErrorMessage = "O campo obrigatoriolocalizacaoemissaodocumentos não foi definido.")]
        public int obrigatoriolocalizacaoemissaodocumentos { get; set; }
        /// <summary>
        /// From here the optional switches are int? rather than int, so an unset value is null, not
        /// 0, and readers have to handle both.
        /// </summary>
        public int? permitirtransferenciapneuempresa { get; set; }
        public int? tiposucateamentopneutransferencia { get; set; }
        public int? rateardocumentos { get; set; }
        public int? buscardescricaotipocalculofrete { get; set; }
        public int? utilizarlancamentotipofrota { get; set; }
        public int? tipoarquivodigitalcliente { get; set; }
        [Required(ErrorMessage = "O campo buscarultimomarcadorveiculo não foi definido.")]
        public int buscarultimomarcadorveiculo { get; set; }
        [Required(ErrorMessage = "O campo buscamarcadorabastecimento não foi definido.")]
        public int buscamarcadorabastecimento { get; set; }
        public string emailenviocopia { get; set; }
        public int? enviarpdf { get; set; }
        public int? enviarxml { get; set; }
        public int? enviarpdfxmlseparado { get; set; }
        /// <summary>
        /// These five nullable variants of buscarultimomarcadorveiculo each carry a suffix naming a
        /// document kind. The base flag above is required, while these may be null.
        /// </summary>
        public int? buscarultimomarcadorveiculo_notafiscalsimples { get; set; }
        public int? buscarultimomarcadorveiculo_notafiscalsimples_abastecimentointe { get; set; }
        public int? buscarultimomarcadorveiculo_notafiscalentrada { get; set; }
        public int? buscarultimomarcadorveiculo_ordemservico { get; set; }
        public int? buscarultimomarcadorveiculo_acertoviagemproprio { get; set; }
        /// <summary>
        /// The REINF settings mix nullable ints such as tipoambientereinf and situacaopjreinf with
        /// string columns such as anomesinicioreinf, so those values are stored as uncapped text.
        /// </summary>
        public int? tipoambientereinf { get; set; }
        public string anomesinicioreinf { get; set; }
        public string classificacaotributaria { get; set; }
        public int? situacaopjreinf { get; set; }
        public string exigeecdreinf { get; set; }
        public string desoneracaocprbreinf { get; set; }
        public string acordoisencaomultareinf { get; set; }
        public string ideefr { get; set; }
        /// <summary>
        /// cnpjefr is capped at 14 characters on validation, and a null value passes.
        /// </summary>
        [StringLength(14, ErrorMessage = "O tamanho máximo são 14 caracteres.")]
        public string cnpjefr { get; set; }
        [Required(ErrorMessage = "O campo filtrocnpjcpfparaentrega não foi definido.")]
        public int filtrocnpjcpfparaentrega { get; set; }
        public int? solicitarsenhausuariopontoordemservico { get; set; }
        [Required(ErrorMessage = "O campo bloquearengatecentrocustodiferente não foi definido.")]
        public int bloquearengatecentrocustodiferente { get; set; }
        [Required(ErrorMessage = "O campo obrigatorioinssmotoristas não foi definido.")]
        public int obrigatorioinssmotoristas { get; set; }
        [Required(ErrorMessage = "O campo modocontabilizacao não foi definido.")]
        public int modocontabilizacao { get; set; }
        public int? calculomediaconsumorefrigeracao { get; set; }
        /// <summary>
        /// Only chaveacessosim has a length cap (40), and the two URLs after it are uncapped.
        /// </summary>
        [StringLength(40, ErrorMessage = "O tamanho máximo são 40 caracteres.")]
        public string chaveacessosim { get; set; }
        public string urlsimconsultasnfe { get; set; }
        public string urlsimconsultassincrona { get; set; }
        /// <summary>
        /// The proxy address, user, password and both tokens are uncapped strings, and the port is
        /// a nullable int, so an unset port is null rather than 0.
        /// </summary>
        public string enderecoservidorproxy { get; set; }
        public int? portaservidorproxy { get; set; }
        public string usuarioservidorproxy { get; set; }
        public string senhaservidorproxy { get; set; }
        public string tokenacessoservico { get; set; }
        public string tokenacessoupdocs { get; set; }
    }
}
