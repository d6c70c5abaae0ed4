/*
 * Loads CheckRequest entities together with their Order through the main module unit of work and
 * marks each returned entity with StartTracking. ByIdWithNoLock runs the same lookup as ById
 * inside a read-uncommitted transaction scope, committing after a successful read and rolling back
 * when it throws. GetAll and ByFilter return lists, and each lookup fails with
 * InvalidOperationException if the unit of work cannot be cast to IMainModuleUnitOfWork.
 */
namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    using System;
    using System.Linq;
    using System.Collections.Generic;

    using FENRIZA.Domain.Core.Entities;
    using FENRIZA.Infrastructure.Data.Core;
    using System.Transactions;
    using System.Globalization;

    using Landmark.Domain.MainModule.Entities;
    using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
    using FENRIZA.Infrastructure.CrossCutting.Logging;
    using FENRIZA.Infrastructure.Data.Core.Extensions;
    using Landmark.Infrastructure.Data.MainModule.Properties;

    /// <summary>
    /// The CheckRequest Repository class provides methods for persisting and retrieving CheckRequest entities
    /// </summary>
    public class CheckRequestRepository : Repository<CheckRequest>, Landmark.Domain.MainModule.ICheckRequestRepository
    {
        /// <summary>
        /// Construction only forwards the unit of work and trace manager to the base class.
        /// </summary>
        public CheckRequestRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Fetch CheckRequest by Id field
        /// </summary>
        /// <param name="id">The CheckRequest Id</param>
        /// <returns>An CheckRequest entity matching the CheckRequest Id</returns>
        public CheckRequest ById(int id)
        {
            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            if (unitOfWork != null)
            {
                // Include(x => x.Order) asks for the Order along with the request, and
                // SingleOrDefault gives null for an unknown id and throws when two rows share it.
                var cr = unitOfWork.CheckRequests.Include(x => x.Order).SingleOrDefault(x => x.Id == id);

                if (cr != null)
                {
                    // Only a found request is marked, so a null result passes through untouched.
                    cr.StartTracking();
                }

                return cr;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }

        public CheckRequest ByIdWithNoLock(int id)
        {
            // The scope is opened before ById so that its lookup runs under read-uncommitted
            // isolation and does not block on uncommitted changes.
            var transactionScope = this.BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                // The rollback runs before the rethrow, and the commit in finally runs only on
                // the success path.
                rolledBack = true;
                this.RollBackTransaction(transactionScope);
                throw;
            }
            finally
            {
                // The commit runs after the return value is computed but before the caller gets
                // it.
                if (!rolledBack) this.CommitTransaction(transactionScope);
            }
        }

        /// <summary>
        /// Overrides GetAll() with an implementation to get all the CheckRequests
        /// </summary>
        /// <returns>A list of CheckRequest entities</returns>
        public override IEnumerable<CheckRequest> GetAll()
        {
            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            if (unitOfWork != null)
            {
                // Calling ToList here executes the query once, with the orders included.
                var checkRequests = unitOfWork.CheckRequests.Include(x => x.Order).ToList();

                if (checkRequests != null)
                {
                    // ToList runs the query once, so the caller gets the same instances that start
                    // tracking here.
                    foreach (var item in checkRequests)
                    {
                        item.StartTracking();
                    }
                }

                return checkRequests;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }

        public override IEnumerable<CheckRequest> ByFilter(System.Linq.Expressions.Expression<Func<CheckRequest, bool>> filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;
            // This empty list is what the caller receives if the included query comes back null.
            var filteredItems = new List<CheckRequest>();

            if (unitOfWork != null)
            {
                var CheckRequests = unitOfWork.CheckRequests.Include(x => x.Order);

                if (CheckRequests != null)
                {
                    // Where composes the caller's expression onto the included query, so a filter
                    // such as x => x.Id > 10 loads just those requests along with their orders.
                    filteredItems = CheckRequests.Where(filter).ToList();

                    foreach (var item in filteredItems)
                    {
                        item.StartTracking();
                    }
                }

                return filteredItems;
            }

            // Thrown when the unit of work is not an IMainModuleUnitOfWork, after the filter has
            // already been checked.
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }

    }
}
