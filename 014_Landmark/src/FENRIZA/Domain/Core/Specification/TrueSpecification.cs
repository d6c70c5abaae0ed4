/*
 * Supplies a predicate that matches every entity: a lambda that ignores its argument and returns a
 * captured local set to true.
 */
using System;
using System.Linq.Expressions;

namespace FENRIZA.Domain.Core.Specification
{

    public sealed class TrueSpecification<TEntity> : Specification<TEntity> where TEntity : class
    {

        public override Expression<Func<TEntity, Boolean>> SatisfiedBy()
        {
            Boolean result = true;
            Expression<Func<TEntity, Boolean>> trueExpression = t => result;
            return trueExpression;
        }
    }
}
