using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using System.Globalization;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    ///     Email Queue Repository
    /// </summary>
    public class EmailQueueRepository : Repository<EmailQueue>, IEmailQueueRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmailQueueRepository"/> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="traceManager">The trace manager.</param>
        public EmailQueueRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Gets an object by it's unique identifier.
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <returns></returns>
        public EmailQueue ById(int id)
        {
            // requery the object, requires query by code because it's not part of the aggregate root
            if (UnitOfWork is IMainModuleUnitOfWork unitOfWork)
            {
                // SingleOrDefault throws if more than one row has this id, and returns null if
                // none does.
                var value = unitOfWork.EmailQueues
                    .Include(x => x.EmailType)
                    .Include(x => x.Agent)
                    .SingleOrDefault(x => x.Id == id);

                // A missing id yields null, which is returned without tracking.
                if (value != null)
                {
                    // Tracking starts only after loading, so the caller's later changes are
                    // recorded and the load itself is not.
                    value.StartTracking();
                }
                return value;
            }

            // EmailQueues exists only on IMainModuleUnitOfWork, so any other unit of work cannot
            // serve this query.
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Gets a object by its unique identifier with a 'NO LOCK'
        /// </summary>
        /// <param name="id">The unique identifier.</param>
        /// <returns></returns>
        public EmailQueue ByIdWithNoLock(int id)
        {
            // Read-uncommitted isolation lets this read see rows that other transactions have not
            // yet committed, and it does not wait on their locks.
            var transaction = BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(transaction);
                // A bare throw keeps the original exception and its stack trace for the caller.
                throw;
            }
            finally
            {
                // The transaction is committed only after ById has produced its result.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        /// <summary>
        ///     Loads all entities.
        /// </summary>
        /// <returns>
        ///     The entities.
        /// </returns>
        public override IEnumerable<EmailQueue> GetAll()
        {
            if (UnitOfWork is IMainModuleUnitOfWork unitOfWork)
            {
                var value = unitOfWork.EmailQueues
                    .Include(x => x.EmailType)
                    .Include(x => x.Agent).ToList();
                if (value != null)
                {
                    foreach (var eq in value)
                    {
                        eq.StartTracking();
                    }
                }
                return value;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Finds entities based on a filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns>
        /// The filtered entities.
        /// </returns>
        public override IEnumerable<EmailQueue> ByFilter(Expression<Func<EmailQueue, bool>> filter)
        {
            // A null filter is rejected before any query is built.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            if (UnitOfWork is IMainModuleUnitOfWork unitOfWork)
            {
                // Starts empty, so the caller gets an empty list, never null, when nothing
                // matches.
                var value = new List<EmailQueue>();
                var query = unitOfWork.EmailQueues
                    .Include(x => x.EmailType)
                    .Include(x => x.Agent);
                if (query != null)
                {
                    // The filter is applied after the Includes, so each matching message comes
                    // with its type and agent loaded.
                    value = query
                        .Where(filter)
                        .ToList();

                    // ToList has already run the query, so tracking is switched on for the exact
                    // instances handed back.
                    foreach (var eq in value) {
                        eq.StartTracking();
                    }
                }
                return value;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }


    }
}
