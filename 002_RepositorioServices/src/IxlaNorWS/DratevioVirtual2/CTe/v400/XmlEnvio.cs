/*
 * Builds the CT-e send message for one batch document from a function row. The row is checked
 * first and each missing item is added to Mensagens; only a row that passes every check yields an
 * XML document. Several ide fields are cut from the 44-digit access key rather than read from the
 * row.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using Repositorio.DAL.Contexto;
using Repositorio.Entidades.Funcoes;

namespace Repositorio.Services.IxlaNorWS.DratevioVirtual2.CTe.v400
{
    /// <summary>
    /// The CT-e of a batch's document (CTeRecepcaoSincV4), from the row of
    /// fnc_documentoeletronicolote_retornar_cte400; what it lacks goes to Mensagens instead.
    /// </summary>
    public class XmlEnvio : XmlServicoCTe
    {
        /// <summary>
        /// Mensagens is never cleared, so once a call has added a message, every later call on the
        /// same instance also returns null.
        /// </summary>
        public List<string> Mensagens { get; } = new List<string>();

        public XmlEnvio(string uf) : base(uf, "CTeRecepcaoSincV4", "cteRecepcao") { }

        public XmlDocument GerarEnvioCTe(Transacao pTransacao, Maintenance.LogIncluir plog, fnc_documentoeletronicolote_retornar_cte400 pCTe)
        {
            string chave = pCTe.chaveacesso;
            // The key must be exactly 44 digits because the Substring calls below read up to
            // position 43. A null key appears in the message as empty text.
            if (chave == null || !Regex.IsMatch(chave, @"^\d{44}$"))
                Mensagens.Add("Chave de acesso do CT-e inválida: " + chave);
            if (string.IsNullOrEmpty(pCTe.cnpjemitente) || string.IsNullOrEmpty(pCTe.nomeemitente))
                Mensagens.Add("Emitente do CT-e (CNPJ e nome) não definido.");
            if (!pCTe.dtemissao.HasValue || !pCTe.serie.HasValue || !pCTe.numero.HasValue || !pCTe.valortotal.HasValue)
                Mensagens.Add("Data de emissão, série, número ou valor do CT-e não definido.");
            if (Mensagens.Count > 0)
                return null;

            // The invariant culture keeps a decimal point whatever the machine's culture, e.g.
            // 1234.5 becomes "1234.50".
            string valor = pCTe.valortotal.Value.ToString("0.00", CultureInfo.InvariantCulture);
            // From the key, cUF is characters 0-1, tpEmis character 34, cCT characters 35-42 and
            // cDV character 43. The Id is "CTe" followed by the whole key.
            return Documento(E("CTe",
                E("infCte", new XAttribute("versao", VersaoLayout), new XAttribute("Id", "CTe" + chave),
                    E("ide",
                        E("cUF", chave.Substring(0, 2)),
                        E("cCT", chave.Substring(35, 8)),
                        E("CFOP", pCTe.cfop),
                        E("natOp", pCTe.naturezaoperacao),
                        E("mod", "57"),
                        E("serie", pCTe.serie.Value),
                        E("nCT", pCTe.numero.Value),
                        E("dhEmi", pCTe.dtemissao.Value.ToString("yyyy-MM-ddTHH:mm:sszzz")),
                        E("tpImp", 1),
                        E("tpEmis", chave.Substring(34, 1)),
                        E("cDV", chave.Substring(43, 1)),
                        E("tpAmb", pCTe.ambienteemissao),
                        E("tpCTe", 0),
                        E("procEmi", 0),
                        E("verProc", "IxlaNorWS")),
                    E("emit", E("CNPJ", pCTe.cnpjemitente), E("xNome", pCTe.nomeemitente)),
                    E("vPrest", E("vTPrest", valor), E("vRec", valor)))));
        }
    }
}
