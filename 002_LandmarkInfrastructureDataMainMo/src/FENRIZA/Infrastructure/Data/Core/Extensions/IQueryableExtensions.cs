using System;
using System.Linq;
using System.Linq.Expressions;

namespace FENRIZA.Infrastructure.Data.Core.Extensions
{
    /// <summary>
    /// Eager loading by a navigation-property lambda (x => x.Document, x => x.Documents.Select(d => d.DocumentNames))
    /// or a dotted path ("Document.DocumentNames").
    /// </summary>
    public static class IQueryableExtensions
    {
        public static IQueryable<TEntity> Include<TEntity>(this IQueryable<TEntity> queryable, Expression<Func<TEntity, object>> path)
            where TEntity : class
        {
            return System.Data.Entity.QueryableExtensions.Include(queryable, path);
        }

        public static IQueryable<TEntity> Include<TEntity>(this IQueryable<TEntity> queryable, string path)
            where TEntity : class
        {
            return System.Data.Entity.QueryableExtensions.Include(queryable, path);
        }
    }
}
