/*
 * Reads QueryParameter entities from the main-module unit of work and calls StartTracking on each
 * one it returns. ById, GetAll and ByFilter each cast UnitOfWork to IMainModuleUnitOfWork, load
 * through its QueryParameters set, and throw InvalidOperationException when the cast fails.
 * ByIdWithNoLock wraps ById in a read-uncommitted transaction opened through the base class,
 * committing it on success and rolling it back and rethrowing on an exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class QueryParameterRepository : Repository<QueryParameter>, IQueryParameterRepository
    {
        /// <summary>
        /// Constructor for setting UnitOfWork
        /// </summary>
        /// <param name="unitOfWork">The UnitOfWork</param>
        /// <param name="traceManager">Trace manager</param>
        public QueryParameterRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Gets the object by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>An MainModule object</returns>
        public QueryParameter ById(int id)
        {
            // The `as` cast yields null instead of throwing when the unit of work is some other
            // implementation, and that null case falls through to the throw at the end.
            var localStoreContext = UnitOfWork as IMainModuleUnitOfWork;

            if (localStoreContext != null)
            {
                // SingleOrDefault returns null when no row has this id and throws if more than one
                // does, so an unknown id gives a null result rather than an exception.
                var queryParameter = localStoreContext.QueryParameters.SingleOrDefault(x => x.Id == id);
                if (queryParameter != null)
                {
                    // Only a found entity is tracked, and a null result is returned unchanged.
                    queryParameter.StartTracking();
                }
                return queryParameter;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Gets the object by id with ReadUncommitted enabled
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>An MainModule object</returns>
        public QueryParameter ByIdWithNoLock(int id)
        {
            // ReadUncommitted lets this read see rows that other transactions have not yet
            // committed, instead of waiting on their locks.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // The flag tells the finally block that the scope is already rolled back, so it is
                // not also committed; without it a failed read would be rolled back and then
                // committed.
                rolledBack = true;
                RollBackTransaction(scope);
                throw;
            }
            finally
            {
                // This runs after ById has produced its value, so if CommitTransaction throws,
                // that exception replaces the result the caller would have received.
                if (!rolledBack) CommitTransaction(scope);
            }
        }

        /// <summary>
        /// Gets all the MainModule 
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<QueryParameter> GetAll()
        {
            var localStoreContext = UnitOfWork as IMainModuleUnitOfWork;

            if (localStoreContext != null)
            {
                // ToList runs the query at once, so all rows are loaded before tracking starts; an
                // empty set gives an empty list.
                var queryParameters = localStoreContext.QueryParameters.ToList();

                if (queryParameters != null)
                {
                    foreach (var queryParameter in queryParameters)
                    {
                        queryParameter.StartTracking();
                    }
                }

                return queryParameters;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Bies the filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns>An enumerable list of MainModule</returns>
        public override IEnumerable<QueryParameter> ByFilter(Expression<Func<QueryParameter, bool>> filter)
        {
            // The check runs before the context cast, so a null filter is reported as
            // ArgumentNullException even when the context is also invalid.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var localStoreContext = UnitOfWork as IMainModuleUnitOfWork;

            var queryParameters = new List<QueryParameter>();

            if (localStoreContext != null)
            {
                var queryParameterQueryable = localStoreContext.QueryParameters;

                if (queryParameterQueryable != null)
                {
                    // The filter is passed to Where as an expression tree, so it can be translated
                    // by the query provider rather than applied to rows already in memory.
                    queryParameters = queryParameterQueryable.Where(filter).ToList();

                    foreach (var queryParameter in queryParameters)
                    {
                        queryParameter.StartTracking();
                    }
                }

                // If the queryable is null, the empty list created above is returned instead of
                // null.
                return queryParameters;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }
}
