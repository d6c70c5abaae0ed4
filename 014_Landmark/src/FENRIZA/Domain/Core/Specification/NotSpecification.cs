/*
 * Negates a predicate. The constructors capture a lambda, either directly or from another
 * specification's SatisfiedBy. SatisfiedBy then builds a new lambda whose body is the logical Not
 * of the captured body.
 */
using System;
using System.Linq;
using System.Linq.Expressions;

namespace FENRIZA.Domain.Core.Specification
{
    public sealed class NotSpecification<TEntity> : Specification<TEntity> where TEntity : class
    {
        private readonly Expression<Func<TEntity, Boolean>> _OriginalCriteria;
        public NotSpecification(ISpecification<TEntity> originalSpecification)
        {
            if (originalSpecification == null) throw new ArgumentNullException("originalSpecification");
            // SatisfiedBy is called only once, at construction, so this instance keeps the
            // expression it got then even if the wrapped specification later returns another.
            _OriginalCriteria = originalSpecification.SatisfiedBy();

        }

        public NotSpecification(Expression<Func<TEntity, Boolean>> originalSpecification)
        {
            if (originalSpecification == null) throw new ArgumentNullException("originalSpecification");
            _OriginalCriteria = originalSpecification;
        }

        public override Expression<Func<TEntity, Boolean>> SatisfiedBy()
        {
            // Single() throws unless the captured lambda has exactly one parameter. Reusing that
            // ParameterExpression keeps the body's references bound, so x => x.Active becomes x =>
            // !x.Active.
            Expression<Func<TEntity, Boolean>> negated = Expression.Lambda<Func<TEntity, Boolean>>(Expression.Not(_OriginalCriteria.Body), _OriginalCriteria.Parameters.Single());
            return negated;
        }

    }
}
