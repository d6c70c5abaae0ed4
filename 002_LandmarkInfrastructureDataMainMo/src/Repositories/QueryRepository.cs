/*
 * Reads Query entities together with their QueryParameters from the main-module unit of work and
 * calls StartTracking on every query and on each of its parameters before returning them. ById,
 * GetAll and ByFilter share one shape: cast UnitOfWork to IMainModuleUnitOfWork, include
 * QueryParameters, materialize, track the whole graph, and throw InvalidOperationException when
 * the cast fails. ByIdWithNoLock runs ById inside a read-uncommitted transaction from the base
 * class, committing on success and rolling back and rethrowing on failure.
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
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class QueryRepository : Repository<Query>, IQueryRepository
    {
        /// <summary>
        /// Constructor for setting UnitOfWork
        /// </summary>
        /// <param name="unitOfWork">The UnitOfWork</param>
        /// <param name="traceManager">Trace manager</param>
        public QueryRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Gets the object by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>An MainModule object</returns>
        public Query ById(int id)
        {
            var localStoreContext = UnitOfWork as IMainModuleUnitOfWork;

            if (localStoreContext != null)
            {
                // Including QueryParameters in the same load is what lets the loop below walk
                // query.QueryParameters; SingleOrDefault gives null for an unknown id and throws
                // when the id matches more than one row.
                var query =  localStoreContext.Queries.Include(x => x.QueryParameters).SingleOrDefault(x => x.Id == id);
                if (query != null)
                {
                    query.StartTracking();

                    // Parameters are tracked as well as their parent, so StartTracking is called
                    // on every entity in the returned graph, not only on the root.
                    foreach (var queryParameter in query.QueryParameters)
                        queryParameter.StartTracking();
                }
                return query;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Gets the object by id with ReadUncommitted enabled
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>An MainModule object</returns>
        public Query ByIdWithNoLock(int id)
        {
            // ReadUncommitted lets ById see rows from transactions that have not yet committed,
            // instead of waiting on their locks.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // Setting the flag first keeps the finally block from committing a scope that has
                // just been rolled back; the original exception is then rethrown to the caller.
                rolledBack = true;
                RollBackTransaction(scope);
                throw;
            }
            finally
            {
                // This runs after ById has returned its value, so an exception from
                // CommitTransaction replaces that result.
                if (!rolledBack) CommitTransaction(scope);
            }
        }

        /// <summary>
        /// Gets all the MainModule 
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<Query> GetAll()
        {
            var localStoreContext = UnitOfWork as IMainModuleUnitOfWork;

            if (localStoreContext != null)
            {
                // All queries and their parameters are loaded at once; for example, three queries
                // with two parameters each lead to nine StartTracking calls in the loop below.
                var queries = localStoreContext.Queries.Include(x => x.QueryParameters).ToList();

                if (queries != null)
                {
                    foreach (var query in queries)
                    {
                        query.StartTracking();
                        foreach (var queryParameter in query.QueryParameters)
                            queryParameter.StartTracking();
                    }
                }

                return queries;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Bies the filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns>An enumerable list of MainModule</returns>
        public override IEnumerable<Query> ByFilter(Expression<Func<Query, bool>> filter)
        {
            // A null filter is rejected before the context is examined, so it reports
            // ArgumentNullException even when the context is also invalid.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var localStoreContext = UnitOfWork as IMainModuleUnitOfWork;

            var queries = new List<Query>();

            if (localStoreContext != null)
            {
                // Include is applied before Where, so the filtered queries come back with their
                // parameters attached for the tracking loop.
                var queryableQueries = localStoreContext.Queries.Include(x => x.QueryParameters);

                if (queryableQueries != null)
                {
                    // The filter stays an expression tree, so the query provider can translate it
                    // instead of filtering rows already in memory.
                    queries = queryableQueries.Where(filter).ToList();

                    foreach (var query in queries)
                    {
                        query.StartTracking();
                        foreach (var queryParameter in query.QueryParameters)
                            queryParameter.StartTracking();
                    }
                }

                // If the queryable is null, the empty list created above is returned rather than
                // null.
                return queries;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }
}
