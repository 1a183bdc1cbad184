/*
 * Finds an electronic document batch from one of the rows that point to it, either a registered
 * event or a batch-document row. That row is read first from the repository's own context, and its
 * key fields then select the batch through the base Get. Both lookups return null when the first
 * row is missing. Both use one context: the caller's, or a new one from Transacao.NovoContexto
 * when the log constructor is used.
 */
using System;
using System.Linq;
using Repositorio.DAL.Contexto;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;
using Repositorio.Services.Maintenance.Enums;

namespace Repositorio.DAL.Repositorios
{
    public class documentoeletronicoloteRepositorio : Repositorio<documentoeletronicolote>
    {
        public documentoeletronicoloteRepositorio(ContextoDados c) : base(c) { }
        public documentoeletronicoloteRepositorio(Action<string> log) : base(Transacao.NovoContexto(log), true) { }

        /// <summary>The batch that carries the registered event with that sequencia, or null.</summary>
        public documentoeletronicolote BuscarLoteEvento(long sequenciaEvento)
        {
            var evento = Contexto.Set<documentoeletronicoeventoregistrado>().FirstOrDefault(x => x.sequencia == sequenciaEvento);
            // An event that has no numerolote was never put in a batch, so there is nothing to
            // match and null is returned.
            if (evento == null || !evento.numerolote.HasValue)
                return null;
            // The batch is matched on the event's document grupo and empresa, the EVENTO type and
            // the event's batch number; uf is not among the keys here.
            return Get(x => x.grupo == evento.grupodocumento && x.empresa == evento.empresadocumento && x.tipodocumento == (int)TipoDocumentoFiscal.EVENTO && x.numerolote == evento.numerolote.Value).FirstOrDefault();
        }

        /// <summary>
        /// The latest batch of that type holding the document (of that issuer, when one is given), or null.
        /// </summary>
        public documentoeletronicolote BuscarLoteDocumento(int tipodocumento, int grupo, int empresa, int filial, int unidade, string cnpjcpfcodigoemissor, int diferenciadornumero, int serie, int numero)
        {
            // A null cnpjcpfcodigoemissor drops the issuer condition. Ordering by numerolote
            // descending makes the newest batch win when the same document went into several
            // batches.
            var documento = Contexto.Set<documentoeletronicolote_documento>()
                .Where(x => x.tipodocumento == tipodocumento && x.grupo == grupo && x.empresa == empresa && x.filialdocumento == filial && x.unidadedocumento == unidade
                    && x.diferenciadornumerodocumento == diferenciadornumero && x.seriedocumento == serie && x.numerosequenciadocumento == numero
                    && (cnpjcpfcodigoemissor == null || x.cnpjcpfcodigoemissordocumento == cnpjcpfcodigoemissor))
                .OrderByDescending(x => x.numerolote).FirstOrDefault();
            if (documento == null)
                return null;
            // Here uf comes from the batch-document row, so the batch is matched on grupo,
            // empresa, uf, tipodocumento and numerolote together.
            return Get(x => x.grupo == documento.grupo && x.empresa == documento.empresa && x.uf == documento.uf && x.tipodocumento == documento.tipodocumento && x.numerolote == documento.numerolote).FirstOrDefault();
        }
    }
}
