/*
 * Reads service parameters through a plain Npgsql connection, outside any Entity Framework
 * context. Conexao chooses the connection string, Ler loads every name and value row of one
 * service code into a dictionary, and Logico turns one entry into a bool.
 */
using System.Collections.Generic;
using System.Configuration;
using Npgsql;

namespace Repositorio.Services.Maintenance
{
    /// <summary>
    /// Reads the parameters of one service (gerenciamentoservico_parametro, edited by
    /// QuickConfigParametro) as name and value.
    /// </summary>
    internal static class Parametros
    {
        /// <summary>"ConnDB" of the host program's configuration file when none is given.</summary>
        internal static string Conexao(string pConnectionString)
        {
            // A non-null argument is used as given, even when empty.
            return pConnectionString ?? ConfigurationManager.ConnectionStrings["ConnDB"].ConnectionString;
        }

        internal static Dictionary<string, string> Ler(int codigoServico, string pConnectionString)
        {
            var valores = new Dictionary<string, string>();
            using (var conexao = new NpgsqlConnection(Conexao(pConnectionString)))
            using (var comando = new NpgsqlCommand("select nomeparametro, valorparametro from gerenciamentoservico_parametro where codigoservico = @codigoservico", conexao))
            {
                comando.Parameters.AddWithValue("codigoservico", codigoServico);
                conexao.Open();
                using (var leitor = comando.ExecuteReader())
                    while (leitor.Read())
                        valores[leitor.GetString(0)] = leitor.IsDBNull(1) ? null : leitor.GetString(1);
            }
            return valores;
        }

        internal static bool Logico(Dictionary<string, string> valores, string nome)
        {
            // A missing name, a null value or text that bool.TryParse rejects all give false. The
            // comparison ignores case, so "True" and "true" both give true.
            return valores.TryGetValue(nome, out string valor) && bool.TryParse(valor, out bool b) && b;
        }
    }
}
