/*
 * Loads SearchHistory entities with their User reference included from the main-module unit of
 * work, and starts tracking on each loaded search entry before returning it. The User objects
 * loaded alongside are not tracked here. Each query method throws InvalidOperationException when
 * the inherited UnitOfWork cannot be cast to IMainModuleUnitOfWork, while ByIdWithNoLock runs ById
 * under a read-uncommitted transaction from the base repository and commits it unless the read
 * threw, in which case it rolls back and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using SearchHistory = Landmark.Domain.MainModule.Entities.SearchHistory;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using System.Globalization;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class SearchHistoryRepository : Repository<SearchHistory>, ISearchHistoryRepository
    {
        public SearchHistoryRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {

        }
        /// <summary>
        /// Looks up one entry by id; null when absent, and SingleOrDefault throws if the id matches
        /// more than one row.
        /// </summary>
        public SearchHistory ById(int id)
        {
            var mainDbContext = this.UnitOfWork as IMainModuleUnitOfWork;
            
            if (mainDbContext != null)
            {
                SearchHistory searchHistory = mainDbContext.SearchHistories.Include(x => x.User).SingleOrDefault(x => x.Id == id);
                
                // Tracking is started only on a found entry; null is returned untouched.
                if (searchHistory != null)
                {
                    searchHistory.StartTracking();
                }
                
                return searchHistory;
            }
            else
            {
                throw new InvalidOperationException
                    (string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }
        /// <summary>
        /// Uses ReadUncommitted so the read can see rows from transactions that have not committed
        /// yet.
        /// </summary>
        public SearchHistory ByIdWithNoLock(int id)
        {
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            // Keeps the finally block from committing a transaction already rolled back in the
            // catch block.
            var rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(transaction);
                // A bare throw preserves the original exception and stack trace.
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(transaction);
            }
        }
        /// <summary>
        /// Every search entry is returned with its User; an empty table yields an empty list.
        /// </summary>
        public override IEnumerable<SearchHistory> GetAll()
        {
            var mainDbContext = this.UnitOfWork as IMainModuleUnitOfWork;
            
            if (mainDbContext != null)
            {
                // A list is returned, so the caller's enumeration does not query the database again.
                var searchHistorys = mainDbContext.SearchHistories.Include(x => x.User).ToList();
                
                if (searchHistorys != null)
                {
                    foreach (var item in searchHistorys)
                    {
                        item.StartTracking();
                    }
                }
                return searchHistorys;
            }
            else
            {
                throw new InvalidOperationException
                    (string.Format(CultureInfo.InvariantCulture,"Invalid Store Context", GetType().Name));
            }
        }
        /// <summary>
        /// The null check on the filter comes first, so ArgumentNullException is raised before the
        /// context check.
        /// </summary>
        public override IEnumerable<SearchHistory> ByFilter(Expression<Func<SearchHistory, bool>> filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            
            var mainDbContext = this.UnitOfWork as IMainModuleUnitOfWork;
            
            var searchHistorys = new List<SearchHistory>();
            
            if (mainDbContext != null)
            {
                var query = mainDbContext.SearchHistories.Include(x => x.User);
                
                if (query != null)
                {
                    // Matching rows are loaded in one query and the listed items start tracking;
                    // no match returns an empty list.
                    searchHistorys = query.Where(filter).ToList();
                    foreach (var item in searchHistorys)
                    {
                        item.StartTracking();
                    }
                }
                return searchHistorys;
            }
            else
            {
                throw new InvalidOperationException
                    (string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }
    }
}
