namespace Repositorio.Services.Maintenance.Enums
{
    /// <summary>Level of a log row; LogIncluir writes Debug, Error and Warning rows only when switched on.</summary>
    public enum enuTipoLog
    {
        Error = 1,
        Warning = 2,
        Info = 3,
        Debug = 4
    }

    /// <summary>Routine of the automatic emission that a GravarLogDocumentoAutomatico row belongs to.</summary>
    public enum enuRotinaEmissaoAutomatica
    {
        AVISOS_ENVIO_EDI = 1,
        PROCESSAR_DOCUMENTO_ELETRONICO = 2
    }

    /// <summary>Service code: codigoservico of gerenciamentoservico_parametro and of the log rows.</summary>
    public enum enuCodigoServico
    {
        AvaEDISvc3 = 1,
        IxlaNorWS = 2
    }

    /// <summary>Function of an integration log row.</summary>
    public enum enumLogFunction
    {
        AbastecimentoConsulta = 1
    }

    /// <summary>Document type written in the lote log rows (the literal 158 elsewhere).</summary>
    public enum Versionadores
    {
        DrateVioAtual = 158
    }

    /// <summary>Fiscal document type; NFSE as Repositorio.Entidades.Helpers.Enums.TipoDocumento.NotaFiscalServico.</summary>
    public enum TipoDocumentoFiscal
    {
        NFSE = 10,
        EVENTO = 143
    }

    public enum enuSituacaoDocumentoEletronico
    {
        ProcessadoLote = 3
    }
}
