using Microsoft.EntityFrameworkCore;
using Npgsql;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios;
using Repositorio.Entidades.Repositorios;
using Repositorio.Services.Maintenance;
using Repositorio.Services.Maintenance.Enums;
using System.Linq;

namespace Repositorio.Services.ProcessamentoDocumentoEletronico
{
    /// <summary>
    /// Start of the electronic document batch processing: the company web service addresses and the
    /// system parameters come from the IxlaNorWS service's rows of gerenciamentoservico_parametro.
    /// </summary>
    public partial class ProcessamentoDocumentoEletronico
    {
        public static string EventoWindowsLog { get; private set; }
        public static string EventoWindowsFonte { get; private set; }
        private readonly string cUrlWebService;
        private readonly string cUrlWebServiceIxlaNorWS;
        private readonly Maintenance.IxlaNorWS ParametroSistema;
        private readonly LogIncluir Log;

        public ProcessamentoDocumentoEletronico(string pEventoWindowsLog, string pEventoWindowsFonte)
        {
            EventoWindowsLog = pEventoWindowsLog;
            EventoWindowsFonte = pEventoWindowsFonte;
            ParametroSistema = new Maintenance.IxlaNorWS(EventoWindowsLog, EventoWindowsFonte, null, false, null);
            var valores = Parametros.Ler(ParametroSistema.CodigoServico, null);
            cUrlWebService = valores["UrlWebService"];
            cUrlWebServiceIxlaNorWS = valores["UrlWebServiceIxlaNorWS"];
            Log = new LogIncluir((enuCodigoServico)ParametroSistema.CodigoServico, EventoWindowsLog, EventoWindowsFonte, null, true,
                Parametros.Logico(valores, "logDebug"), Parametros.Logico(valores, "logError"), Parametros.Logico(valores, "logWarning"), Parametros.Logico(valores, "logSQL"));
        }

        /// <summary>
        /// Sends every batch not yet processed (situacao other than ProcessadoLote), one at a time,
        /// committing the work of each batch before the next.
        /// </summary>
        public void ProcessarLotes()
        {
            using (var transacao = new Transacao())
            {
                var lotes = new documentoeletronicoloteRepositorio(transacao.getContext())
                    .Get(x => x.situacao != (int)enuSituacaoDocumentoEletronico.ProcessadoLote).ToList();
                foreach (var lote in lotes)
                {
                    processarLote(lote, transacao, Log);
                    transacao.Commit();
                }
            }
        }

        /// <summary>
        /// Adds pQuantidade (one when null) to the batch's send attempts, inside pTransacao.
        /// </summary>
        private void RegistraQtdDeTentativas(Transacao pTransacao, LogIncluir plog, documentoeletronicolote pLote, int? pQuantidade)
        {
            pTransacao.getContext().Database.ExecuteSqlRaw("update documentoeletronicolote set qtdtentativas = coalesce(qtdtentativas, 0) + @quantidade " +
                "where grupo = @grupo and empresa = @empresa and uf = @uf and tipodocumento = @tipodocumento and numerolote = @numerolote",
                new NpgsqlParameter("quantidade", pQuantidade ?? 1), new NpgsqlParameter("grupo", pLote.grupo), new NpgsqlParameter("empresa", pLote.empresa),
                new NpgsqlParameter("uf", pLote.uf), new NpgsqlParameter("tipodocumento", pLote.tipodocumento), new NpgsqlParameter("numerolote", pLote.numerolote));
        }
    }
}
