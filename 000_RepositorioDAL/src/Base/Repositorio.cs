using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Microsoft.EntityFrameworkCore;
using Npgsql;

namespace Repositorio.DAL.Repositorios.Base
{
    /// <summary>
    /// Generic repository over one entity. Built on a context of its own, it disposes it; built on a
    /// caller's context (a transaction's), it leaves it open for the caller.
    /// </summary>
    public class Repositorio<T> : IDisposable where T : class
    {
        protected readonly ContextoDados Contexto;
        private readonly bool ContextoProprio;

        public Repositorio(ContextoDados pContexto) : this(pContexto, false) { }

        protected Repositorio(ContextoDados pContexto, bool pContextoProprio)
        {
            Contexto = pContexto;
            ContextoProprio = pContextoProprio;
        }

        public IQueryable<T> Get(Expression<Func<T, bool>> filtro) => Contexto.Set<T>().Where((Expression<Func<T, bool>>)new EnumComoValor().Visit(filtro));

        /// <summary>
        /// (int)variavelEnum in a filter becomes its int value: EF Core 3.1 strips the conversion
        /// and hands Npgsql the enum, which its Int32 handler cannot write.
        /// </summary>
        private class EnumComoValor : ExpressionVisitor
        {
            protected override Expression VisitUnary(UnaryExpression node)
            {
                if (node.NodeType == ExpressionType.Convert && node.Operand.Type.IsEnum
                    && (node.Operand is ConstantExpression || (node.Operand is MemberExpression m && m.Expression is ConstantExpression)))
                    return Expression.Constant(Expression.Lambda(node).Compile().DynamicInvoke(), node.Type);
                return base.VisitUnary(node);
            }
        }

        public IQueryable<T> GetAll() => Contexto.Set<T>();

        public T Find(params object[] chave) => Contexto.Set<T>().Find(chave);

        public void Adicionar(T entidade) => Contexto.Set<T>().Add(entidade);

        /// <summary>
        /// Marks the entity as changed: only the named properties when some are given, else all.
        /// </summary>
        public void Atualizar(T entidade, params string[] campos)
        {
            if (campos == null || campos.Length == 0)
            {
                Contexto.Update(entidade);
                return;
            }
            var entrada = Contexto.Entry(entidade);
            if (entrada.State == EntityState.Detached)
                Contexto.Attach(entidade);
            foreach (var campo in campos)
                entrada.Property(campo).IsModified = true;
        }

        public void Excluir(Expression<Func<T, bool>> filtro) => Contexto.Set<T>().RemoveRange(Get(filtro).ToList());

        public void SaveAll() => Contexto.SaveChanges();

        /// <summary>
        /// Next value of the sequence of the named table: schema of the entity's table, sequence
        /// "{nome}_id_seq".
        /// </summary>
        public long Sequence(string nome)
        {
            var esquema = typeof(T).GetCustomAttribute<TableAttribute>()?.Schema ?? "public";
            return Contexto.Consultar<Proximo>("select nextval(@sequencia::regclass) as valor",
                new NpgsqlParameter("sequencia", esquema + "." + nome + "_id_seq"))[0].valor;
        }

        private class Proximo
        {
            public long valor { get; set; }
        }

        public void Dispose()
        {
            if (ContextoProprio)
                Contexto.Dispose();
        }
    }
}
