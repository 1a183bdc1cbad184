// Example of the services library: sends once every batch waiting in the database of App.config
// ("ConnDB") through the company web service at the addresses of the IxlaNorWS parameters, then
// prints the log rows that the run wrote.
using Npgsql;
using System;
using System.Configuration;

namespace ProcessarLotes
{
    public static class Program
    {
        public static void Main()
        {
            var conexao = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["ConnDB"].ConnectionString);
            conexao.Open();
            var ultimo = new NpgsqlCommand("select coalesce(max(id), 0) from logservico", conexao).ExecuteScalar();
            new Repositorio.Services.ProcessamentoDocumentoEletronico.ProcessamentoDocumentoEletronico("Application", "ProcessarLotes").ProcessarLotes();
            using (conexao)
            using (var comando = new NpgsqlCommand("select tipolog, rotina, mensagem from logservico where id > @ultimo order by id", conexao))
            {
                comando.Parameters.AddWithValue("ultimo", ultimo);
                using (var leitor = comando.ExecuteReader())
                    while (leitor.Read())
                        Console.WriteLine("{0} {1}: {2}", leitor[0], leitor[1], leitor[2]);
            }
        }
    }
}
