using System;
using System.Collections.Generic;
using Npgsql;
using Repositorio.DAL.Repositorios.Base;
using Repositorio.Entidades.Funcoes;

namespace Repositorio.DAL.Funcoes
{
    /// <summary>
    /// Calls fnc_documentoeletronicoversaolayout_retornar on the caller's context (and transaction).
    /// </summary>
    public class fnc_documentoeletronicoversaolayout_retornarFuncao : IDisposable
    {
        private readonly ContextoDados contexto;

        public fnc_documentoeletronicoversaolayout_retornarFuncao(ContextoDados pContexto)
        {
            contexto = pContexto;
        }

        /// <summary>The company's configuration and the layout of the document (or of the event with that sequencia).</summary>
        public fnc_documentoeletronicoversaolayout_retornar Executar(int origem, int tipodocumento, int grupo, int empresa, int filial, int unidade, int modelo, long? sequencia, int tipoconsulta, string versaolayout)
        {
            return contexto.Consultar<fnc_documentoeletronicoversaolayout_retornar>(
                "select * from fnc_documentoeletronicoversaolayout_retornar(@origem::integer, @tipodocumento::integer, @grupo::integer, @empresa::integer, @filial::integer, @unidade::integer, @modelo::integer, @sequencia::bigint, @tipoconsulta::integer, @versaolayout::varchar)",
                new NpgsqlParameter("origem", (object)origem ?? DBNull.Value),
                new NpgsqlParameter("tipodocumento", (object)tipodocumento ?? DBNull.Value),
                new NpgsqlParameter("grupo", (object)grupo ?? DBNull.Value),
                new NpgsqlParameter("empresa", (object)empresa ?? DBNull.Value),
                new NpgsqlParameter("filial", (object)filial ?? DBNull.Value),
                new NpgsqlParameter("unidade", (object)unidade ?? DBNull.Value),
                new NpgsqlParameter("modelo", (object)modelo ?? DBNull.Value),
                new NpgsqlParameter("sequencia", (object)sequencia ?? DBNull.Value),
                new NpgsqlParameter("tipoconsulta", (object)tipoconsulta ?? DBNull.Value),
                new NpgsqlParameter("versaolayout", (object)versaolayout ?? DBNull.Value))[0];
        }

        /// <summary>The context belongs to the caller's transaction, which disposes it.</summary>
        public void Dispose() { }
    }
}
