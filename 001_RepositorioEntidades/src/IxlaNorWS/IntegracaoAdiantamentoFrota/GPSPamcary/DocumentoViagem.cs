using System.Collections.Generic;

namespace Repositorio.Entidades.IxlaNorWS.IntegracaoAdiantamentoFrota.GPSPamcary
{
    //000000000524
    public class DocumentoViagem
    {
        /// <summary>
        /// Tipo de documento a ser informado. Valor deve ser cadastrado na tabela Documento
        /// </summary>
        [AtributoCampoPEF(Nome = "tipo", Tamanho = 2)]
        public TipoDocumentoViagem tipo { get; set; }

        /// <summary>
        /// Número do documento a ser informado. 
        /// Esse campo será preenchido somente se o tipo do documento cadastrado for igual a NF (Nota Fiscal), NFA (Nota Fiscal Avulsa) ou CTRC (Conhecimento de Transporte Rodoviário de Cargas)
        /// </summary>
        [AtributoCampoPEF(Nome = "numero", Tamanho = 30)]
        public string numero { get; set; }

        /// <summary>
        /// Série do documento a ser informado. 
        /// Esse campo será preenchido somente se o tipo do documento cadastrado for igual a NF (Nota Fiscal), NFA (Nota Fiscal Avulsa) ou CTRC (Conhecimento de Transporte Rodoviário de Cargas)
        /// </summary>
        [AtributoCampoPEF(Nome = "serie", Tamanho = 5)]
        public string serie { get; set; }

        /// <summary>
        /// Quantidade da mercadoria transportada, referente ao total informado na nota fiscal. 
        /// Esse campo será preenchido somente se o tipo do documento cadastrado for igual a NF (Nota Fiscal), NFA (Nota Fiscal Avulsa) ou CTRC (Conhecimento de Transporte Rodoviário de Cargas)
        /// </summary>
        [AtributoCampoPEF(Nome = "quantidade", Tamanho = 10, Decimais = 2)]
        public decimal quantidade { get; set; }

        /// <summary>
        /// Tipo da mercadoria transportada, referente ao total informado na nota fiscal. 
        /// Esse campo será preenchido somente se o tipo do documento cadastrado for igual a NF (Nota Fiscal), NFA (Nota Fiscal Avulsa) ou CTRC (Conhecimento de Transporte Rodoviário de Cargas)
        /// </summary>
        [AtributoCampoPEF(Nome = "especie", Tamanho = 15)]
        public string especie { get; set; }

        /// <summary>
        /// Cubagem da mercadoria transportada, referente ao total informado na nota fiscal. 
        /// Esse campo será preenchido somente se o tipo do documento cadastrado for igual a NF (Nota Fiscal), NFA (Nota Fiscal Avulsa) ou CTRC (Conhecimento de Transporte Rodoviário de Cargas)
        /// </summary>
        [AtributoCampoPEF(Nome = "cubagem", Tamanho = 12, Decimais = 3)]
        public decimal cubagem { get; set; }

        /// <summary>
        /// Natureza da mercadoria transportada, referente ao total informado na nota fiscal. 
        /// Esse campo será preenchido somente se o tipo do documento cadastrado for igual a NF (Nota Fiscal), NFA (Nota Fiscal Avulsa) ou CTRC (Conhecimento de Transporte Rodoviário de Cargas)
        /// </summary>
        [AtributoCampoPEF(Nome = "natureza", Tamanho = 60)]
        public string natureza { get; set; }

        /// <summary>
        /// Peso da mercadoria transportada, referente ao total informado na nota fiscal. 
        /// Esse campo será preenchido somente se o tipo do documento cadastrado for igual a NF (Nota Fiscal), NFA (Nota Fiscal Avulsa) ou CTRC (Conhecimento de Transporte Rodoviário de Cargas)
        /// </summary>
        [AtributoCampoPEF(Nome = "peso", Tamanho = 12, Decimais = 2)]
        public decimal peso { get; set; }

        /// <summary>
        /// Valor da mercadoria transportada, referente ao total informado na nota fiscal. 
        /// Esse campo será preenchido somente se o tipo do documento cadastrado for igual a NF (Nota Fiscal), NFA (Nota Fiscal Avulsa) ou CTRC (Conhecimento de Transporte Rodoviário de Cargas)
        /// </summary>
        [AtributoCampoPEF(Nome = "mercadoria.valor", Tamanho = 20, Decimais = 3)]
        public decimal mercadoriaValor { get; set; }


        /// <summary>
        /// Documento de referencia 1 CIOT / 2 NFA
        /// </summary>
        [AtributoCampoPEF(Nome = "pessoafiscalN")]
        public List<PessoaFiscal> pessoafiscalN { get; set; }

    }


    /// <summary>
    /// Documentação dos campos a serem preenchidos no cliente, detalhados pela AEB da declaração do CIOT.
    /// OBS* Não esta relacionado ao campo Pessoal Fisica da Ciasc como cada um pertence a um xml não e recomendado 
    /// que os dados sejam iguais para não dar problemas de validação
    /// </summary>
    public class PessoaFiscal
    {

        [AtributoCampoPEF(Nome = "tipo", Tamanho = 1)]
        public TipoPessoFiscal tipo { get; set; }

        /// <summary>
        /// A size of 10 matches the maximum number of digits an int can hold.
        /// </summary>
        [AtributoCampoPEF(Nome = "codigo", Tamanho = 10)]
        public int codigo { get; set; }

        [AtributoCampoPEF(Nome = "documento")]
        public Documento documento { get; set; }

        [AtributoCampoPEF(Nome = "nome", Tamanho = 40)]
        public string nome { get; set; }

        /// <summary>
        /// Na ciasc, o envio do Endereco e opcional, a principal necessidade seria 
        /// que o destino preenchido nesse campo seja exatamente igual ao destino que a Ciasc encaminhar para viagem no campo "destino"
        /// </summary>
        [AtributoCampoPEF(Nome = "endereco")]
        public Endereco endereco { get; set; }

    }


    /// <summary>
    /// OBS* Na ciasc, esse tag Endereço é opcional, ou seja, não será enviado, mas caso seja enviado o logradouro, por exemplo, deve SER IGUAL ao enviado no Documento Viagem no Endereco de Destino da Mercadoria
    /// </summary>
    public class Endereco
    {

        /// <summary>
        /// OBS* Na ciasc, esse tag Endereço é opcional, mas caso seja enviado o logradouro, por exemplo, deve SER IGUAL ao enviado no Documento Viagem no Endereco de Destino da Mercadoria
        /// </summary>
        [AtributoCampoPEF(Nome = "logradouro", Tamanho = 40)]
        public string logradouro { get; set; }

        /// <summary>
        /// OBS* Na ciasc, esse tag Endereço é opcional, mas caso seja enviado o logradouro, por exemplo, deve SER IGUAL ao enviado no Documento Viagem no Endereco de Destino da Mercadoria
        /// </summary>
        [AtributoCampoPEF(Nome = "numero", Tamanho = 5)]
        public int numero { get; set; }

        /// <summary>
        /// OBS* Na ciasc, esse tag Endereço é opcional, mas caso seja enviado o logradouro, por exemplo, deve SER IGUAL ao enviado no Documento Viagem no Endereco de Destino da Mercadoria
        /// </summary>

        [AtributoCampoPEF(Nome = "complemento", Tamanho = 15)]
        public string complemento { get; set; }

        /// <summary>
        /// OBS* Na ciasc, esse tag Endereço é opcional, mas caso seja enviado o logradouro, por exemplo, deve SER IGUAL ao enviado no Documento Viagem no Endereco de Destino da Mercadoria
        /// </summary>

        [AtributoCampoPEF(Nome = "bairro", Tamanho = 30)]
        public string bairro { get; set; }

        /// <summary>
        /// OBS* Na ciasc, esse tag Endereço é opcional, mas caso seja enviado o logradouro, por exemplo, deve SER IGUAL ao enviado no Documento Viagem no Endereco de Destino da Mercadoria
        /// </summary>

        [AtributoCampoPEF(Nome = "cidade")]
        public Cidade cidade { get; set; }

        /// <summary>
        /// OBS* Na ciasc, esse tag Endereço é opcional, mas caso seja enviado o logradouro, por exemplo, deve SER IGUAL ao enviado no Documento Viagem no Endereco de Destino da Mercadoria
        /// </summary>
        [AtributoCampoPEF(Nome = "cep", Tamanho = 8, ValidadorRegex = "^[0-9]{8}$")]
        public string cep { get; set; }

    }
}
