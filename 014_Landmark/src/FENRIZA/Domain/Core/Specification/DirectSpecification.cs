/*
 * Wraps a caller-supplied predicate expression as a specification. SatisfiedBy returns that same
 * expression object, so it can be composed or passed to a query provider as it is.
 */
using System;
using System.Linq.Expressions;

namespace FENRIZA.Domain.Core.Specification
{
    public sealed class DirectSpecification<TEntity> : Specification<TEntity> where TEntity : class
    {
        private readonly Expression<Func<TEntity, Boolean>> _MatchingCriteria;
        public DirectSpecification(Expression<Func<TEntity, Boolean>> matchingCriteria)
        {
            // A null criteria is rejected here, so SatisfiedBy never returns null.
            if (matchingCriteria == null) throw new ArgumentNullException("matchingCriteria");
            _MatchingCriteria = matchingCriteria;
        }
        public override Expression<Func<TEntity, Boolean>> SatisfiedBy()
        {
            return _MatchingCriteria;
        }
    }
}
