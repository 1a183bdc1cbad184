/*
 * Builds an EF Core context over PostgreSQL whose model comes, by reflection, from the [Table]
 * classes of an assembly given at construction, and adds raw-SQL helpers beside it. OnConfiguring
 * wires in the Npgsql provider, an interceptor that passes EF's commands to Log, and a model-cache
 * key that includes the assembly. Consultar runs SQL on the context's own connection and
 * transaction and fills objects column by column, and Funcao builds a function call and hands it
 * to Consultar.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage;
using Npgsql;

namespace Repositorio.DAL.Repositorios.Base
{
    /// <summary>
    /// Context over PostgreSQL whose model holds every [Table] class of one assembly. Composite keys
    /// come from [Key] ordered by [Column(Order = n)], since EF Core does not read them from annotations.
    /// </summary>
    public class ContextoDados : DbContext
    {
        /// <summary>
        /// Read only in OnConfiguring, which EF calls when the context first needs its options.
        /// </summary>
        private readonly string ConnectionString;
        /// <summary>
        /// Also part of the model cache key built by ChaveModelo.
        /// </summary>
        public Assembly AssemblyEntidades { get; }

        /// <summary>Receives the text of every command that the context runs, when set.</summary>
        public Action<string> Log { get; set; }

        public ContextoDados(string connectionString, Assembly assemblyEntidades)
        {
            ConnectionString = connectionString;
            AssemblyEntidades = assemblyEntidades;
        }

        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // EF caches one model per context type by default, so without the replaced key factory
            // a context over a second assembly would reuse the first assembly's model.
            optionsBuilder.UseNpgsql(ConnectionString)
                .AddInterceptors(new ComandoLog(this))
                .ReplaceService<IModelCacheKeyFactory, ChaveModelo>();
        }

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            foreach (var tipo in AssemblyEntidades.GetTypes().Where(t => t.IsClass && t.GetCustomAttribute<TableAttribute>() != null))
            {
                // Key properties are sorted by Column Order, and a [Key] without [Column] sorts as
                // 0; conhecimento's orders 0 to 6 give a seven-part key from grupo to numero.
                var chave = tipo.GetProperties()
                    .Where(p => p.GetCustomAttribute<KeyAttribute>() != null)
                    .OrderBy(p => p.GetCustomAttribute<ColumnAttribute>()?.Order ?? 0)
                    .Select(p => p.Name).ToArray();
                var entidade = modelBuilder.Entity(tipo);
                // A class with no [Key] becomes keyless, so it can be queried but not tracked for
                // insert or update.
                if (chave.Length > 0)
                    entidade.HasKey(chave);
                else
                    entidade.HasNoKey();
            }
        }

        /// <summary>
        /// Runs a query and fills one T per row, each column into the property of the same name.
        /// </summary>
        public List<T> Consultar<T>(string sql, params DbParameter[] parametros) where T : new()
        {
            var conexao = Database.GetDbConnection();
            // Opens the connection only when it is not already open, so a connection held by a
            // running transaction is reused.
            if (conexao.State != System.Data.ConnectionState.Open)
                Database.OpenConnection();
            using (var comando = conexao.CreateCommand())
            {
                comando.CommandText = sql;
                // Null when no transaction was begun through Database.
                comando.Transaction = Database.CurrentTransaction?.GetDbTransaction();
                comando.Parameters.AddRange(parametros);
                // Logged here because a command created on the raw connection does not pass
                // through the interceptor.
                Log?.Invoke(sql);
                var lista = new List<T>();
                using (var leitor = comando.ExecuteReader())
                {
                    while (leitor.Read())
                    {
                        var item = new T();
                        for (int i = 0; i < leitor.FieldCount; i++)
                        {
                            // The lookup is by exact, case-sensitive name; a column with no
                            // matching property is skipped, and a property with no column keeps
                            // its default.
                            var propriedade = typeof(T).GetProperty(leitor.GetName(i));
                            // A NULL column leaves the property at its default, which is null for
                            // nullable types.
                            if (propriedade != null && !leitor.IsDBNull(i))
                            {
                                // Convert.ChangeType cannot target Nullable<T>, so an int?
                                // property converts to int; a value that is not IConvertible to
                                // that type throws InvalidCastException.
                                var tipo = Nullable.GetUnderlyingType(propriedade.PropertyType) ?? propriedade.PropertyType;
                                propriedade.SetValue(item, Convert.ChangeType(leitor.GetValue(i), tipo));
                            }
                        }
                        lista.Add(item);
                    }
                }
                return lista;
            }
        }

        /// <summary>
        /// Rows of the function nome, called with the arguments in order: each a value (null is
        /// allowed) and the SQL type that it is cast to.
        /// </summary>
        public List<T> Funcao<T>(string nome, params (object valor, string tipo)[] argumentos) where T : new()
        {
            // Funcao("f", (5, "int4"), (null, "text")) runs "select * from f(@p0::int4,
            // @p1::text)" with p1 bound to DBNull; the casts let PostgreSQL pick the overload even
            // for nulls, and no arguments gives "f()".
            return Consultar<T>(string.Format("select * from {0}({1})", nome, string.Join(", ", argumentos.Select((a, i) => "@p" + i + "::" + a.tipo))),
                argumentos.Select((a, i) => new NpgsqlParameter("p" + i, a.valor ?? DBNull.Value)).ToArray());
        }

        private class ChaveModelo : IModelCacheKeyFactory
        {
            /// <summary>
            /// Contexts with the same type and assembly produce equal tuples and share one cached
            /// model.
            /// </summary>
            public object Create(DbContext context) => (context.GetType(), ((ContextoDados)context).AssemblyEntidades);
        }

        private class ComandoLog : DbCommandInterceptor
        {
            private readonly ContextoDados contexto;
            public ComandoLog(ContextoDados pContexto) => contexto = pContexto;

            /// <summary>
            /// Each override only reports the text and returns result unchanged, so execution goes
            /// on; only the synchronous paths are overridden.
            /// </summary>
            public override InterceptionResult<DbDataReader> ReaderExecuting(DbCommand command, CommandEventData eventData, InterceptionResult<DbDataReader> result)
            {
                contexto.Log?.Invoke(command.CommandText);
                return result;
            }

            public override InterceptionResult<int> NonQueryExecuting(DbCommand command, CommandEventData eventData, InterceptionResult<int> result)
            {
                contexto.Log?.Invoke(command.CommandText);
                return result;
            }

            public override InterceptionResult<object> ScalarExecuting(DbCommand command, CommandEventData eventData, InterceptionResult<object> result)
            {
                contexto.Log?.Invoke(command.CommandText);
                return result;
            }
        }
    }
}
