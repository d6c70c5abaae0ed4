/*
 * Reads Rate entities through the main-module unit of work and calls StartTracking on each entity
 * it returns, whether it looks one up by id, loads all of them or applies a caller's filter
 * expression. Every read first casts the inherited UnitOfWork to IMainModuleUnitOfWork and throws
 * InvalidOperationException when the cast gives null. ByIdWithNoLock runs ById inside a
 * read-uncommitted transaction scope opened through the base repository. It commits that scope on
 * success and rolls it back when the lookup throws.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using Landmark.Infrastructure.Data.MainModule.Properties;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// UnitOfWork and the Begin, Commit and RollBack transaction helpers come from
    /// Repository&lt;Rate&gt;; the constructor only passes its arguments to that base.
    /// </summary>
    public class RateRepository : Repository<Rate>, IRateRepository
    {
        public RateRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        public Rate ById(int id)
        {
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUnitOfWork != null)
            {
                // SingleOrDefault gives null when no row has this id, so ById(7) against a table
                // without id 7 returns null and nothing is tracked; two rows sharing the id make
                // it throw instead.
                Rate rate = mainModuleUnitOfWork.Rates.SingleOrDefault(x => x.Id == id);
                if (rate != null)
                {
                    rate.StartTracking();
                }

                return rate;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public Rate ByIdWithNoLock(int id)
        { 
            TransactionScope transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            // The flag keeps the finally block from committing a scope that the catch block has
            // already rolled back.
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(transaction);
                // A bare throw rethrows the original exception with its stack trace once the
                // rollback is done.
                throw;
            }
            finally
            {
                // This runs after ById has produced its value, so on success the commit completes
                // before the rate reaches the caller.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        /// <summary>
        /// Starts tracking on every rate in the loaded list and returns that list.
        /// </summary>
        public override IEnumerable<Rate> GetAll()
        {
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUnitOfWork != null)
            {
                // ToList runs the query once and materializes every rate, so the loop tracks the
                // same objects the caller receives.
                IEnumerable<Rate> rates = mainModuleUnitOfWork.Rates.ToList();
                if (rates != null)
                {
                    foreach (var rate in rates)
                    {
                        rate.StartTracking();
                    }
                }
                return rates;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public override IEnumerable<Rate> ByFilter(Expression<Func<Rate, bool>> filter)
        {
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            List<Rate> rates = new List<Rate>();
            if (mainModuleUnitOfWork != null)
            {
                IQueryable<Rate> ratesEn = mainModuleUnitOfWork.Rates;
                if (ratesEn != null)
                {
                    // Where on the IQueryable folds the expression into the query and ToList
                    // executes it. For example, x => x.Id > 10 over ids 5, 12 and 20 returns the
                    // rates 12 and 20, each tracked. A filter that matches nothing returns an
                    // empty list.
                    rates = ratesEn.Where(filter).ToList();
                    foreach (var rate in rates)
                    {
                        rate.StartTracking();
                    }
                }
                return rates;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }       
    }
}
