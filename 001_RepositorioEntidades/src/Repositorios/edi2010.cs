/*
 * Turns a fixed-width text file into a list of pre_notafiscalsimples entries. trataArquivo rewinds
 * the stream and reads it line by line, using the first two characters as the record type. Type 01
 * lines set the current invoice number and due date, and type 02 lines set the current vehicle.
 * Each type 03 line adds its own date and value and emits one entry built by incluiPreNota, so
 * every entry takes the most recent 01 and 02 values read before it.
 * retornoIdentificacaoIntercambio reads forward from the current position and returns the first 01
 * line unchanged.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Repositorio.Entidades.Repositorios
{
/// <summary>
/// The record properties carry parse state between trataArquivo and incluiPreNota, so one instance
/// should not parse two files at once.
/// </summary>
public class edi2010 : Edi
    {
        public Edi2010Registro00 registro00 { get; set; }
        public Edi2010Registro01 registro01 { get; set; }
        public Edi2010Registro02 registro02 { get; set; }
        public Edi2010Registro03 registro03 { get; set; }
        public Edi2010Registro04 registro04 { get; set; }
        public Edi2010Registro05 registro05 { get; set; }
        public Edi2010Registro99 registro99 { get; set; }

        /// <summary>
        /// Creates fresh record holders on each call, so values from an earlier file never reach
        /// the new entries. An empty file returns an empty list.
        /// </summary>
        public override List<pre_notafiscalsimples> trataArquivo(StreamReader pArquivo)
        {
            StreamReader lstrTexto = pArquivo;
            List<pre_notafiscalsimples> lPreNotaFiscalSimples = new List<pre_notafiscalsimples>();

            registro00 = new Edi2010Registro00();
            registro01 = new Edi2010Registro01();
            registro02 = new Edi2010Registro02();
            registro03 = new Edi2010Registro03();
            registro04 = new Edi2010Registro04();
            registro05 = new Edi2010Registro05();
            registro99 = new Edi2010Registro99();

            String strLinha = "";

            // Sets the underlying stream back to its start so reading covers the whole file.
            lstrTexto.BaseStream.Position = 0;

            while ((strLinha = lstrTexto.ReadLine()) != null)
            {
                
                // A line shorter than two characters makes Substring throw, which ends the whole
                // parse.
                String identificacao = strLinha.Substring(0, 2);

                if (identificacao.In(true, new[] { "01", "02", "03" }))
                {
                    // Types other than 01, 02 and 03 change nothing, whether the check above
                    // filters them out or the default case receives them.
                    switch (identificacao)
                    {
                        case "01":
                            // The invoice number is taken from the 9 characters at column 26, so
                            // "000012345" gives 12345. The due date is the 8 characters at column
                            // 35 in yyyyMMdd, and a malformed date throws FormatException.
                            registro01.numerofatura = Convert.ToInt32(strLinha.Substring(26, 9));
                            registro01.dtvencimentofatura = DateTime.ParseExact((Convert.ToString(strLinha.Substring(35, 8))), @"yyyyMMdd", CultureInfo.InvariantCulture);
                            break;
                        case "02":
                            // Takes the 7 characters at column 2 and strips everything that is not
                            // a letter or digit, so "ABC-123" becomes "ABC123".
                            registro02.veiculo = Regex.Replace((Convert.ToString(strLinha.Substring(2, 7))), "[^0-9a-zA-Z]+", "");
                            break;
                        case "03":
                            registro03.dtemissao = DateTime.ParseExact((Convert.ToString(strLinha.Substring(2, 14))), @"yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                            // The value is 13 digits with two implied decimals, so "0000000001550"
                            // becomes 15.50.
                            registro03.valor = Convert.ToDecimal(strLinha.Substring(28, 13)) / 100;
                            // If no 02 line came before this one, veiculo is null. If no 01 line
                            // came before it, numero is 0 and dtvencimento is DateTime.MinValue,
                            // the defaults of the freshly created holders.
                            lPreNotaFiscalSimples.Add(incluiPreNota());
                            break;
                        default:
                            break;
                    }

                }
            }
            // Clears the reader's internal buffer so that any later repositioning of the base
            // stream is read afresh.
            lstrTexto.DiscardBufferedData();
            return lPreNotaFiscalSimples;

        }

        /// <summary>
        /// Copies the current record state into a new entry, so it must run only after the 03
        /// fields for that line are set.
        /// </summary>
        public override pre_notafiscalsimples incluiPreNota()
        {
            return new pre_notafiscalsimples()
            {
                veiculo = registro02.veiculo,
                valortotal = registro03.valor,
                dtemissao = registro03.dtemissao,
                dtvencimento = registro01.dtvencimentofatura,
                numero = registro01.numerofatura
            };
        }

        /// <summary>
        /// Does not rewind, so it starts from wherever the stream currently is. It returns an empty
        /// string when no 01 line follows.
        /// </summary>
        public override string retornoIdentificacaoIntercambio(StreamReader pArquivo)
        {
            StreamReader lstrTexto = pArquivo;
            this.registro01 = new Edi2010Registro01();
            String strLinha = "";
            String linhaTratada = "";

            while ((strLinha = lstrTexto.ReadLine()) != null)
            {
                if (strLinha.Substring(0, 2) == "01")
                {
                    linhaTratada = strLinha;
                    break;
                }
            }
            lstrTexto.DiscardBufferedData();
            return linhaTratada;
        }
    }


    public class Edi2010Registro00
    {
        public Int32 identificadorregistro { get; set; }
        public DateTime dtgeracaoarquivo { get; set; }
        public Int32 quantidaderegistros01 { get; set; }
    }

    /// <summary>
    /// Of these fields, the parser above fills only numerofatura and dtvencimentofatura.
    /// </summary>
    public class Edi2010Registro01
    {
        public Int32 identificadorregistro { get; set; }
        public Int32 tipocadastro { get; set; }
        public String cnpjcpfcodigocliente { get; set; }
        public String codigocliente { get; set; }
        public Int32 numerofatura { get; set; }
        public DateTime dtemissaofatura { get; set; }
        public DateTime dtvencimentofatura { get; set; }
        public Decimal valortotalfatura { get; set; }
        public Int32 quantidaderegistros02 { get; set; }
    }

    /// <summary>
    /// Of these fields, only veiculo is filled by the parser.
    /// </summary>
    public class Edi2010Registro02
    {
        public Int32 identificadorregistro { get; set; }
        public String veiculo { get; set; }
        public String prefixo { get; set; }
        public String tag { get; set; }
        public String categoria { get; set; }
        public Int32 quantidaderegistros03 { get; set; }
    }

    /// <summary>
    /// Of these fields, only dtemissao and valor are filled by the parser, and they are overwritten
    /// by each type 03 line.
    /// </summary>
    public class Edi2010Registro03
    {
        public Int32 identificadorregistro { get; set; }
        public DateTime dtemissao { get; set; }
        public Int32 codigoconcessionaria { get; set; }
        public Int32 codigopraca { get; set; }
        public String categoria { get; set; }
        public Decimal valor { get; set; }
    }

    public class Edi2010Registro04
    {
        public Int32 id { get; set; }
        public string placa { get; set; }
        public decimal valor { get; set; }
    }

    public class Edi2010Registro05
    {
        public Int32 id { get; set; }
        public string placa { get; set; }
        public Decimal valor { get; set; }
    }

    public class Edi2010Registro99
    {
        public Int32 identificadorregistro { get; set; }
        public Int32 totalregistros01 { get; set; }
        public Int32 totalregistros02 { get; set; }
        public Int32 totalregistros03 { get; set; }

    }
}
