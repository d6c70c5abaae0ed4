using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace FENRIZA.Domain.Core.Specification
{
    /// <summary>
    /// Compose pairs parameters by position and needs second to have at least as many as first, or
    /// indexing second.Parameters throws. Rebinding is required because a merged body still using
    /// second's parameter would reference a variable missing from the new lambda's parameter list.
    /// </summary>
    public static class ExpressionBuilder
    {
        /// <summary>
        /// Extension method on the Expression class to compose(Builds)
        /// a new Lambda Expression out of two existing Expressions.
        /// </summary>
        /// <typeparam name="T">The generic class type for which the expression belongs</typeparam>
        /// <param name="first">Initial expression</param>
        /// <param name="second">Expression to be added to the initial expression</param>
        /// <param name="merge">Func delegate to help build the Expression from the 2 right and left children</param>
        public static Expression<T> Compose<T>(this Expression<T> first, Expression<T> second, Func<Expression, Expression, Expression> merge)
        {
            // Builds a dictionary of keys and values where
            // one parameter is replaced by another
            Dictionary<ParameterExpression, ParameterExpression> map = first.Parameters
                .Select((f, i) => new { f, s = second.Parameters[i] }).ToDictionary(p => p.s, p => p.f);

            // Replace parameters in the second lambda expression with the parameters in the first
            Expression secondBody = ParameterRebinder.ReplaceParameters(map, second.Body);

            // Create a merged lambda expression with parameters from the first expression
            return Expression.Lambda<T>(merge(first.Body, secondBody), first.Parameters);
        }

        /// <summary>
        /// Extension method on the Expression class for providing an And instance
        /// of another expression predicate
        /// </summary>
        /// <typeparam name="T">The type for the predicate expression</typeparam>
        /// <param name="first">The existing expression predicate</param>
        /// <param name="second">The subsequent expression predicate to And to the first</param>
        public static Expression<Func<T, bool>> And<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            // Expression.And does not short-circuit, so both sides are evaluated when the lambda
            // is compiled and run. Example: x => x.A > 1 with y => y.B < 5 gives x => (x.A > 1) &
            // (x.B < 5).
            return first.Compose(second, Expression.And);
        }

        /// <summary>
        /// Extension method on the Expression class for providing an Or instance
        /// of another expression predicate
        /// </summary>
        /// <typeparam name="T">The type for the predicate expression</typeparam>
        /// <param name="first">The existing expression predicate</param>
        /// <param name="second">The subsequent expression predicate to Or to the first</param>
        public static Expression<Func<T, bool>> Or<T>(this Expression<Func<T, bool>> first, Expression<Func<T, bool>> second)
        {
            // Expression.Or also does not short-circuit. Example: x => x.A > 1 with y => y.B < 5
            // gives x => (x.A > 1) | (x.B < 5).
            return first.Compose(second, Expression.Or);
        }
    }
}
