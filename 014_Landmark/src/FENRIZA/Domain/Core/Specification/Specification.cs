using System;
using System.Linq.Expressions;

namespace FENRIZA.Domain.Core.Specification
{
    /// <summary>
    /// Base of the specifications: each one states its criteria as an expression a query can use.
    /// </summary>
    public abstract class Specification<TEntity> : ISpecification<TEntity> where TEntity : class
    {
        public abstract Expression<Func<TEntity, Boolean>> SatisfiedBy();
    }
}
