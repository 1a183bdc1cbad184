namespace Repositorio.Entidades.IxlaNorWS.AvaImportacao.ImportacaoOcorrencia.Plataforma
{
    /// <summary>
    /// Request body for querying occurrence events from the tracking platform.
    /// </summary>
    public class EnvOcorrenciaEvento
    {
        public string solicitante_id { get; set; }
        public string solicitante_token { get; set; }
        /// <summary>
        /// Nullable, so an unset id stays apart from an explicit 0.
        /// </summary>
        public int? cliente_id { get; set; }
        public string cliente_documento { get; set; }
        public int? fornecedor_id { get; set; }
        public string usuario { get; set; }
        public string senha { get; set; }

        /// <summary>
        /// At least one filter route is required: event number, start sequence, or a start/end date
        /// range.
        /// </summary>
        public Filtro filtro { get; set; }
    }
    /// <summary>
    /// Filters on the event query; every value is sent as a string.
    /// </summary>
    public class Filtro
    {
        /// <summary>
        /// numeros de ocorrencia evento - é necessario passar este filtro ou passar a sequencia inicial ou o intervalo da data hora inicial e data hora final
        /// </summary>
        public string ocorrencia_evento_numero { get; set; }
        /// <summary>
        /// verifica se existe ou menu 100 ocorrencias evento sequenciais - é necessario passar este filtro ou passar o numero da ocorrencia evento ou o intervalo da data hora inicial e data hora final - se passar este filtro pode auxiliar o usuario - deve ser passar fornecedor_id
        /// </summary>
        public string fornecedor_sequencia_inicial { get; set; }
        /// <summary>
        /// formato gmt 0 2022-09-01T13:12:15.000Z - é necessario passar este filtro ou passar a sequencia inicial ou o numero da ocorrencia evento
        /// </summary>
        public string fornecedor_datahora_inicial { get; set; }
        /// <summary>
        /// formato gmt 0 2022-09-01T13:12:15.000Z - se for passado o filtro fornecedor data hora inicial - este campo tbm é obrigatorio
        /// </summary>
        public string fornecedor_datahora_final { get; set; }
        /// <summary>
        /// filtro opcional - pode ser passado o fornecedor id viagem
        /// </summary>
        public string fornecedor_id_viagem { get; set; }
        /// <summary>
        /// filtro opcional
        /// </summary>
        public string fornecedor_id_viagem_3nd { get; set; }
        /// <summary>
        /// filtro opcional
        /// </summary>
        public string fornecedor_id_veiculo { get; set; }
        /// <summary>
        /// filtro opcional
        /// </summary>
        public string fornecedor_id_motorista { get; set; }
        /// <summary>
        /// filtro opcional
        /// </summary>
        public string fornecedor_chave_documento { get; set; }
    }
    /// <summary>
    /// Credentials sent to get a platform token.
    /// </summary>
    public class EnvToken
    {
        public string solicitante_id { get; set; }
        public string solicitante_senha { get; set; }
    }
}
