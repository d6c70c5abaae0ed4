using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Transactions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Main module PrintHistory repository. Used for CRUD operations
    /// </summary>
    public class PrintHistoryRepository : Repository<PrintHistory>, IPrintHistoryRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see>
        ///         <cref>PrintHistoryRepository</cref>
        ///     </see>
        ///     class.
        /// </summary>
        /// <param name="unitOfWork">
        /// The Unit of Work.
        /// </param>
        /// <param name="traceManager">
        /// The trace manager.
        /// </param>
        public PrintHistoryRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #region CRUD

        /// <summary>
        /// The by id.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// PRINTHISTORY
        ///         <see cref="PrintHistory" />
        /// .
        /// </returns>
        public new PrintHistory ById(int id)
        {
            // Null here means the unit of work is not the main module context.
            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            if (mainModuleCtx != null)
            {
                // Include loads each record's User in the same query, so User is available without
                // a second fetch.
                var printHistoryEntity = mainModuleCtx.PrintHistories.Include(x => x.User).SingleOrDefault(x => x.Id == id);

                if (printHistoryEntity != null)
                {
                    // Tracking starts after the entity and its User are loaded.
                    printHistoryEntity.StartTracking();
                }

                return printHistoryEntity;
            }

            // The type name argument never appears because the message has no placeholder.
            throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// The by id with no lock.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// PrintHistory
        ///         <see cref="PrintHistory" />
        /// .
        /// </returns>
        public PrintHistory ByIdWithNoLock(int id)
        {
            // Under ReadUncommitted the record and its User may reflect uncommitted changes.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // After this rollback the finally block does not call CommitTransaction on the
                // scope.
                rolledBack = true;
                RollBackTransaction(scope);
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(scope);
            }
        }

        /// <summary>
        /// The get all.
        /// </summary>
        /// <returns>
        /// PRINTHISTORYes queryable
        ///         <see cref="PrintHistory" />
        /// .
        /// </returns>
        public override IEnumerable<PrintHistory> GetAll()
        {
            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            if (mainModuleCtx != null)
            {
                // The query with Include runs once, into a list that the loop and the caller
                // share.
                var printHistoryCollection = mainModuleCtx.PrintHistories.Include(x => x.User).ToList();

                if (printHistoryCollection != null)
                {
                    // This loads all print history rows with their users to start tracking.
                    foreach (var printHistory in printHistoryCollection)
                    {
                        printHistory.StartTracking();
                    }
                }

                // The caller gets the rows loaded above.
                return printHistoryCollection;
            }

            throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// The by filter.
        /// </summary>
        /// <param name="filter">
        /// The filter.
        /// </param>
        /// <returns>
        /// PRINTHISTORY queryable
        ///         <see cref="PrintHistory" />
        /// .
        /// </returns>
        public override IEnumerable<PrintHistory> ByFilter(System.Linq.Expressions.Expression<Func<PrintHistory, bool>> filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            var printHistoryCollection = new List<PrintHistory>();

            if (mainModuleCtx != null)
            {
                // Include must come before Where so filtered results also carry their User.
                var dbPrintHistoryCollection = mainModuleCtx.PrintHistories.Include(x => x.User);

                if (dbPrintHistoryCollection != null)
                {
                    // ToList makes the returned entities the same ones tracked below.
                    printHistoryCollection = dbPrintHistoryCollection.Where(filter).ToList();

                    foreach (var printHistory in printHistoryCollection)
                    {
                        printHistory.StartTracking();
                    }
                }
                // Returns an empty list when the query is null.
                return printHistoryCollection;
            }

            throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }

    #endregion
}
