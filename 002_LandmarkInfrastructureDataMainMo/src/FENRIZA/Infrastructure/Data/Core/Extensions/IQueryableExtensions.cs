using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace FENRIZA.Infrastructure.Data.Core.Extensions
{
    /// <summary>
    /// Eager loading by a navigation-property lambda (x => x.Document, x => x.Documents.Select(d => d.DocumentNames))
    /// or a dotted path ("Document.DocumentNames").
    /// Taken on IEnumerable so that where System.Data.Entity is imported too, its IQueryable overloads are the better match.
    /// </summary>
    public static class IQueryableExtensions
    {
        public static IQueryable<TEntity> Include<TEntity>(this IEnumerable<TEntity> queryable, Expression<Func<TEntity, object>> path)
            where TEntity : class
        {
            return System.Data.Entity.QueryableExtensions.Include(queryable.AsQueryable(), path);
        }

        public static IQueryable<TEntity> Include<TEntity>(this IEnumerable<TEntity> queryable, string path)
            where TEntity : class
        {
            return System.Data.Entity.QueryableExtensions.Include(queryable.AsQueryable(), path);
        }
    }
}
