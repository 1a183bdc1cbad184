/*
 * Three numeric code sets for electronic fiscal documents. ServicoDocumentoEletronico numbers each
 * message or service, CaquEDICodigo numbers EDI message kinds, and TipoEventoDocumentoEletronico
 * holds six-digit event codes. Every value is explicit, so reordering members changes nothing, but
 * editing a number changes what stored or transmitted codes mean.
 */
namespace Repositorio.Entidades.IxlaNorWS.DratevioVirtual2.Enums
{
    public enum ServicoDocumentoEletronico
    {
        /// <summary>
        /// The leading zeros are only formatting, because C# has no octal literals; 08 and 09 below
        /// are plain eight and nine.
        /// </summary>
        CTe = 01,
        enviCTe = 02,
        retEnviCTe = 03,
        consReciCTe = 04,
        retconsReciCTe = 05,
        procCTe = 06,
        cancCTe = 07,
        retCancCTe = 08,
        procCancCTe = 09,
        inutCTe = 10,
        retInutCTe = 11,
        procInutCTe = 12,
        consSitCTe = 13,
        retConsSitCTe = 14,
        consStatServCTe = 15,
        retConsStatServCTe = 16,
        consCad = 17,
        retConsCad = 18,
        NFe = 19,
        enviNFe = 20,
        retEnviNFe = 21,
        consReciNFe = 22,
        retconsReciNFe = 23,
        procNFe = 24,
        cancNFe = 25,
        retCancNFe = 26,
        procCancNFe = 27,
        inutNFe = 28,
        retInutNFe = 29,
        procInutNFe = 30,
        consSitNFe = 31,
        retconsSitNFe = 32,
        consStatServNFe = 33,
        retConsStatServNFe = 34,
        cadEmiDFe = 35,
        atuCadEmiDFe = 36,
        retAtuCadEmiDFe = 37,
        /// <summary>
        /// Numbering skips 38 and 39 here, so the codes are not continuous from 1 to 80.
        /// </summary>
        envCCe = 40,
        retEnvCCe = 41,
        envEventoCancNFe = 42,
        retEnvEventoCancNFe = 43,
        enviMDFe = 44,
        retConsReciMDFe = 45,
        eventoMDFe = 46,
        consSitMDFe = 47,
        consStatServMDFe = 48,
        retEnviMDFe = 49,
        retEventoMDFe = 50,
        consReciMDFe = 51,
        retConsSitMDFe = 52,
        consNFeDest = 53,
        retconsNFeDest = 54,
        envConfRecebto = 55,
        retEnvConfRecebto = 56,
        downloadNFe = 57,
        retDownloadNFe = 58,
        eventoCTe = 59,
        retEventoCTe = 60,
        downloadNFeDFe = 61,
        retDownloadNFeDFe = 62,
        /// <summary>
        /// Reinf entries take consecutive codes 63 through 78, and R2099_Retorno comes after R9000
        /// at 78 instead of next to R2099.
        /// </summary>
        Reinf_R1000 = 63,
        Reinf_R1070 = 64,
        Reinf_R2010 = 65,
        Reinf_R2020 = 66,
        Reinf_R2030 = 67,
        Reinf_R2040 = 68,
        Reinf_R2050 = 69,
        Reinf_R2060 = 70,
        Reinf_R2070 = 71,
        Reinf_R2098 = 72,
        Reinf_R2099 = 73,
        Reinf_R3010 = 74,
        Reinf_R5001 = 75,
        Reinf_R5011 = 76,
        Reinf_R9000 = 77,
        Reinf_R2099_Retorno = 78,
        envConfRecebtoDescPrestServ = 79,
        retEnvConfRecebtoDescPrestServ = 80,
        /// <summary>CT-e 4.00 services (CTeRecepcaoSincV4, CTeRecepcaoEventoV4, CTeConsultaV4,
        /// CTeStatusServicoV4): the numbers of the messages each one receives.</summary>
        AutorizacaoCTe = CTe,
        /// <summary>
        /// These aliases share values with earlier members; for example, RecepcaoEventoCTe is 59,
        /// like eventoCTe. ToString on 59 may return either name, and a switch cannot list both
        /// names as separate cases.
        /// </summary>
        RecepcaoEventoCTe = eventoCTe,
        ConsultaProtocoloCTe = consSitCTe,
        StatusServicoCTe = consStatServCTe,
    }

    /// <summary>
    /// EDI message codes appear in non-sequential source order; 0 means not specified and is the
    /// default value.
    /// </summary>
    public enum CaquEDICodigo
    {
        NaoEspecificado = 0,
        /// <summary>
        /// MDF-e codes occupy 50 through 55, but the event code 55 is listed before the modal codes
        /// 51 to 54.
        /// </summary>
        MDFe_EnvMDFe = 50,
        MDFe_EventoMDFe = 55,
        MDFe_ModalRodoviario = 51,
        MDFe_ModalAereo = 52,
        MDFe_ModalAquaviario = 53,
        MDFe_ModalFerroviario = 54,
        NFeRecepcaoEvento = 33,
        NFeConsultaNFDest = 32,
        NFeDownloadNF = 34,
        NFeDownloadNF_Manifestacao = 36,
        NFeCCe = 30,
        NFe_EnviNFe = 60,
        NFe_eventoNFe = 61,
        NFeCancelamento = 31,
        CTe_EnviCTe = 40,
        CTe_eventoCTe = 41,
    }

    /// <summary>
    /// Six-digit event codes grouped by their leading digits, such as 1101xx, 2102xx, 2401xx,
    /// 3106xx and 4401xx. There is no zero member, so the default value matches no name.
    /// </summary>
    public enum TipoEventoDocumentoEletronico
    {
        Correcao = 110110,
        Cancelamento = 110111,
        Encerramento = 110112,
        EPEC = 110113,
        InclusaoDeCondutor = 110114,
        PagamentoOperacaoMDFe = 110116,
        RegistrosDoMultimodal = 110160,
        ConfirmacaoDaOperacao = 210200,
        CienciaDaOperacao = 210210,
        DesconhecimentoDaOperacao = 210220,
        OperaçãoNaoRealizada = 210240,
        AutorizadoCTeComplementar = 240130,
        CanceladoCTeComplementar = 240131,
        CTeDeSubstituicao = 240140,
        CTeDeAnulacao = 240150,
        Multimodal = 240160,
        LiberacaoPrazoCancelamento = 240170,
        MDFeAutorizado = 310610,
        MDFeCancelado = 310611,
        RegistroDePassagem = 310620,
        /// <summary>
        /// EncerramentoSefaz 310112 and Encerramento 110112 differ only in their leading digits.
        /// </summary>
        EncerramentoSefaz = 310112,
        AutorizadoRedespacho = 440130,
        AutorizadoRedespachointermediário = 440140,
        AutorizadoSubcontratacao = 440150,
        AutorizadoServiçoVinculadoMultimodal = 440160,
        RegistroDePassagemBRid = 510620,
        PrestaçãoServiçoDesacordo = 610110,
        /// <summary>
        /// Codes 110180 and 110181 come after larger values in the source; their order has no
        /// effect on their numbers.
        /// </summary>
        ComprovanteEntrega = 110180,
        CancelamentoComprovanteEntrega = 110181
    }
}
