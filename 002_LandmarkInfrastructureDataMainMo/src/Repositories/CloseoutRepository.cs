/*
 * Reads Closeout entities along with their CashDrops collection through the main module unit of
 * work. Unlike the single-reference includes in the other repositories, every lookup here walks
 * the child collection and calls StartTracking on each drop as well as on the closeout itself.
 * ByIdWithNoLock reuses ById inside a read-uncommitted transaction scope, committing on success
 * and rolling back on an exception. Each lookup throws InvalidOperationException when the unit of
 * work is not an IMainModuleUnitOfWork.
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
    /// The Closeout Repository class provides methods for persisting and retrieving Closeout entities
    /// </summary>
    public class CloseoutRepository : Repository<Closeout>, Landmark.Domain.MainModule.ICloseoutRepository
    {
        /// <summary>
        /// The constructor just passes its dependencies to the base Repository.
        /// </summary>
        public CloseoutRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Fetch Closeout by Id field
        /// </summary>
        /// <param name="id">The Closeout Id</param>
        /// <returns>An Closeout entity matching the Closeout Id</returns>
        public Closeout ById(int id)
        {
            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            if (unitOfWork != null)
            {
                // Include asks for the CashDrops in the same query, and SingleOrDefault returns
                // null for a missing id and throws on duplicates.
                var closeout = unitOfWork.Closeouts.Include(x => x.CashDrops).SingleOrDefault(x => x.Id == id);

                if (closeout != null)
                {
                    closeout.StartTracking();

                    // A closeout with three drops gets four StartTracking calls: one for itself
                    // and one for each drop.
                    foreach (var dropItem in closeout.CashDrops)
                    {
                        dropItem.StartTracking();
                    }

                }

                return closeout;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }

        public Closeout ByIdWithNoLock(int id)
        {
            // Read-uncommitted isolation lets ById read without waiting on other transactions'
            // locks, at the cost of possibly seeing uncommitted data.
            var transactionScope = this.BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                // Rolled back and rethrown, after which the finally block skips the commit.
                rolledBack = true;
                this.RollBackTransaction(transactionScope);
                throw;
            }
            finally
            {
                // On success the commit happens after ById has produced the closeout but before it
                // is returned.
                if (!rolledBack) this.CommitTransaction(transactionScope);
            }
        }

        /// <summary>
        /// Overrides GetAll() with an implementation to get all the Closeouts
        /// </summary>
        /// <returns>A list of Closeout entities</returns>
        public override IEnumerable<Closeout> GetAll()
        {
            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;

            if (unitOfWork != null)
            {
                // ToList executes the query once, with each closeout's drops included.
                var closeouts = unitOfWork.Closeouts.Include(x => x.CashDrops).ToList();

                if (closeouts != null)
                {
                    foreach (var item in closeouts)
                    {
                        item.StartTracking();

                        // The drops are marked on the instances from this enumeration, which are the
                        // ones returned.
                        foreach (var dropItem in item.CashDrops)
                        {
                            dropItem.StartTracking();
                        }

                    }
                }

                // The returned list may be empty but is never null.
                return closeouts;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }

        public override IEnumerable<Closeout> ByFilter(System.Linq.Expressions.Expression<Func<Closeout, bool>> filter)
        {
            // A null filter fails fast with ArgumentNullException.
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var unitOfWork = this.UnitOfWork as IMainModuleUnitOfWork;
            var filteredItems = new List<Closeout>();

            if (unitOfWork != null)
            {
                var closeouts = unitOfWork.Closeouts.Include(x => x.CashDrops);

                if (closeouts != null)
                {
                    // Where narrows the included query with the caller's expression before ToList
                    // runs it.
                    filteredItems = closeouts.Where(filter).ToList();

                    foreach (var item in filteredItems)
                    {
                        item.StartTracking();

                        // As in ById and GetAll, each drop of a matching closeout is marked too.
                        foreach (var dropItem in item.CashDrops)
                        {
                            dropItem.StartTracking();
                        }
                    }
                }

                // Empty when nothing matches or when the included query is null.
                return filteredItems;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }

    }
}
