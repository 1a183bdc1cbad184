/*
 * Runs SQL against the test database through Npgsql, opening one connection per call. Tests use it
 * to seed and inspect rows. Parallel runs are off for the whole assembly because tests wipe and
 * refill the same tables.
 */
using System;
using System.Configuration;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Repositorio.Tests
{
    /// <summary>
    /// The test database that the test script starts; its address is "ConnDB" of this assembly's config.
    /// </summary>
    public static class Banco
    {
        public static string ConnectionString => ConfigurationManager.ConnectionStrings["ConnDB"].ConnectionString;

        /// <summary>
        /// Each call uses its own connection with no explicit transaction, so the statements commit
        /// when the call returns. One call may hold several statements separated by semicolons.
        /// </summary>
        public static void Executar(string sql, params NpgsqlParameter[] parametros)
        {
            using (var conexao = new NpgsqlConnection(ConnectionString))
            {
                conexao.Open();
                using (var comando = new NpgsqlCommand(sql, conexao))
                {
                    comando.Parameters.AddRange(parametros);
                    comando.ExecuteNonQuery();
                }
            }
        }

        /// <summary>
        /// ExecuteScalar gives the first column of the first row: null when there is no row,
        /// DBNull.Value for an SQL null. A Postgres count(*) comes back as long, which is why
        /// callers compare it with 1L and 0L.
        /// </summary>
        public static object Valor(string sql, params NpgsqlParameter[] parametros)
        {
            using (var conexao = new NpgsqlConnection(ConnectionString))
            {
                conexao.Open();
                using (var comando = new NpgsqlCommand(sql, conexao))
                {
                    comando.Parameters.AddRange(parametros);
                    return comando.ExecuteScalar();
                }
            }
        }
    }
}
