/*
 * Loads WorkStationPrinter entities through the main-module unit of work, each with its
 * WorkStation navigation eagerly included. StartTracking is called on the printers only, not on
 * the included WorkStation. ById, GetAll and ByFilter all build on the same Include query. Each of
 * them throws InvalidOperationException when the unit of work is not an IMainModuleUnitOfWork.
 * ByIdWithNoLock runs ById inside a ReadUncommitted transaction scope from the base repository,
 * committing when it returns and rolling back when it throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Linq.Expressions;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Landmark.Domain.MainModule.Entities;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;

using System.Transactions;
using Landmark.Domain.MainModule;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class WorkStationPrinterRepository : Repository<WorkStationPrinter>, IWorkStationPrinterRepository
    {
        public WorkStationPrinterRepository(IMainModuleUnitOfWork unitOfWork, FENRIZA.Infrastructure.CrossCutting.Logging.ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
            // do nothing
        }

        public WorkStationPrinter ById(int id)
        {
            var store = this.UnitOfWork as IMainModuleUnitOfWork;
            if (store != null)
            {
                // The WorkStation is loaded in the same query; SingleOrDefault gives null when no
                // printer has this id and throws if more than one does.
                var find = store.WorkStationPrinters.Include(x => x.WorkStation).SingleOrDefault(x => x.Id == id);
                if (find != null)
                {
					find.StartTracking();
                }

                return find;
            }
            else
            {
                // Reached when the unit of work does not implement IMainModuleUnitOfWork.
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }
        public WorkStationPrinter ByIdWithNoLock(int id)
        {
            // The scope is opened before ById runs, so its query executes inside a transaction
            // begun with ReadUncommitted isolation.
            TransactionScope transactionScope = base.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // Rolls back on failure, then rethrows; the finally block then skips the commit
                // on the same scope.
                rolledBack = true;
                base.RollBackTransaction(transactionScope);
                throw;
            }
            finally
            {
                // Runs after ById's result has been computed, and is skipped when the catch has
                // already rolled the scope back.
                if (!rolledBack) base.CommitTransaction(transactionScope);
            }
        }

        /// <summary>
        /// Gets all elements of this type.
        /// </summary>
        /// <returns>Return all elements</returns>
        public override IEnumerable<WorkStationPrinter> GetAll()
        {
            var store = this.UnitOfWork as IMainModuleUnitOfWork;
            if (store != null)
            {
                // ToList executes the query once; an empty table yields an empty list.
                var find = store.WorkStationPrinters.Include(x => x.WorkStation).ToList();
                if (find != null)
                {
					// This loop starts tracking on the loaded instances, which are what gets
					// returned.
					foreach (var e in find)
					{
						e.StartTracking();
					}
                }
                
                return find;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }

        /// <summary>
        /// Finds elements of this type in the context by given filter.
        /// </summary>
        /// <param name="filter">Filter expression. Cannot be null.</param>
        /// <returns>Filtered elements</returns>
        public override IEnumerable<WorkStationPrinter> ByFilter(System.Linq.Expressions.Expression<Func<WorkStationPrinter, bool>> filter)
        {
            // A null filter is rejected before the store is touched.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            IMainModuleUnitOfWork store = this.UnitOfWork as IMainModuleUnitOfWork;
            var data = new List<WorkStationPrinter>();

            if (store != null)
            {
                var find = store.WorkStationPrinters.Include(x => x.WorkStation);

                if (find != null)
                {
                    // The filter is appended after the Include, so matching printers arrive with
                    // their WorkStation already loaded.
                    data = find.Where(filter).ToList();
					foreach (var e in data)
					{
						e.StartTracking();
					}
                }

                return data;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }
    }
}
