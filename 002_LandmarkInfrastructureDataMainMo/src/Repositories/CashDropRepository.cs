/*
 * Reads CashDrop entities with their Closeout through the main module unit of work and calls
 * StartTracking on every entity it hands back. ById is the single-row lookup. ByIdWithNoLock wraps
 * it in a read-uncommitted transaction scope that is committed on success and rolled back on
 * failure. GetAll and ByFilter turn their results into lists before marking them, and every lookup
 * throws InvalidOperationException when the unit of work is not an IMainModuleUnitOfWork.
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
    /// The CashDrop Repository class provides methods for persisting and retrieving CashDrop entities
    /// </summary>
    public class CashDropRepository : Repository<CashDrop>, Landmark.Domain.MainModule.ICashDropRepository
    {
        /// <summary>
        /// Both dependencies are handed straight to the base Repository, and the class keeps no
        /// state of its own.
        /// </summary>
        public CashDropRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Fetch CashDrop by Id field
        /// </summary>
        /// <param name="id">The CashDrop Id</param>
        /// <returns>An CashDrop entity matching the CashDrop Id</returns>
        public CashDrop ById(int id)
        {
            // The as cast yields null rather than throwing, which sends the method to the
            // exception at its end.
            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            if (unitOfWork != null)
            {
                // SingleOrDefault returns null when no drop has this id and throws if more than
                // one does, and Include asks for the related Closeout in the same query.
                var cashDrop = unitOfWork.CashDrops.Include(x => x.Closeout).SingleOrDefault(x => x.Id == id);

                if (cashDrop != null)
                {
                    cashDrop.StartTracking();
                }

                return cashDrop;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }

        public CashDrop ByIdWithNoLock(int id)
        {
            // Read uncommitted lets the lookup read rows that other transactions have changed but
            // not committed, instead of waiting on their locks.
            var transactionScope = this.BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                // The result of ById is computed first, then the finally block commits, and only
                // then does the value reach the caller.
                return this.ById(id);
            }
            catch (Exception)
            {
                // The scope is rolled back before rethrowing, and the finally block then skips
                // the commit.
                rolledBack = true;
                this.RollBackTransaction(transactionScope);
                throw;
            }
            finally
            {
                if (!rolledBack) this.CommitTransaction(transactionScope);
            }
        }

        /// <summary>
        /// Overrides GetAll() with an implementation to get all the CashDrops
        /// </summary>
        /// <returns>A list of CashDrop entities</returns>
        public override IEnumerable<CashDrop> GetAll()
        {
            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            if (unitOfWork != null)
            {
                // ToList runs the query immediately, and an empty table gives an empty list, not
                // null.
                var cashDrops = unitOfWork.CashDrops.Include(x => x.Closeout).ToList();

                if (cashDrops != null)
                {
                    // ToList runs the query once, so the caller gets the same instances that start
                    // tracking here.
                    foreach (var item in cashDrops)
                    {
                        item.StartTracking();
                    }
                }

                return cashDrops;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }

        public override IEnumerable<CashDrop> ByFilter(System.Linq.Expressions.Expression<Func<CashDrop, bool>> filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;
            // Starting with an empty list means the method returns no items, not null, if the
            // included query is null.
            var filteredItems = new List<CashDrop>();

            if (unitOfWork != null)
            {
                var cashDrops = unitOfWork.CashDrops.Include(x => x.Closeout);

                if (cashDrops != null)
                {
                    // The filter expression is applied to the query before ToList runs it, so only
                    // matching drops are loaded and marked.
                    filteredItems = cashDrops.Where(filter).ToList();

                    foreach (var item in filteredItems)
                    {
                        item.StartTracking();
                    }
                }

                return filteredItems;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }

    }
}
