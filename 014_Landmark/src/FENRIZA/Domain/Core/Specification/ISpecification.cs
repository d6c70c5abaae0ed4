/*
 * Specification contract that yields its rule as a boolean expression tree over the entity.
 */
using System;
using System.Linq.Expressions;

namespace FENRIZA.Domain.Core.Specification
{
    public interface ISpecification<TEntity> where TEntity : class
    {
        Expression<Func<TEntity, bool>> SatisfiedBy();
    }

}
