using System;
using System.Configuration;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Repositorios;

namespace Repositorio.DAL.Contexto
{
    /// <summary>
    /// One context and one database transaction over the connection string "ConnDB" of the host
    /// program's configuration file. Commit and Rollback start a new transaction, so the instance
    /// keeps working after them.
    /// </summary>
    public class Transacao : IDisposable
    {
        private readonly ContextoDados contexto;

        public Transacao()
        {
            contexto = NovoContexto(null);
            contexto.Database.BeginTransaction();
        }

        /// <summary>
        /// A context of its own (no transaction) over "ConnDB", for repositories built with a log.
        /// </summary>
        public static ContextoDados NovoContexto(Action<string> log)
        {
            return new ContextoDados(ConfigurationManager.ConnectionStrings["ConnDB"].ConnectionString, typeof(ediimportacao).Assembly) { Log = log };
        }

        public ContextoDados getContext() => contexto;

        public void SetProcedureLog(Action<string> log) => contexto.Log = log;

        public void Commit()
        {
            contexto.SaveChanges();
            contexto.Database.CommitTransaction();
            contexto.Database.BeginTransaction();
        }

        /// <summary>
        /// Undoes the database work since the last commit and forgets the entities tracked since then.
        /// </summary>
        public void Rollback()
        {
            contexto.Database.RollbackTransaction();
            foreach (var entrada in contexto.ChangeTracker.Entries().ToList())
                entrada.State = EntityState.Detached;
            contexto.Database.BeginTransaction();
        }

        /// <summary>Work not committed is rolled back with the connection.</summary>
        public void Dispose() => contexto.Dispose();
    }
}
