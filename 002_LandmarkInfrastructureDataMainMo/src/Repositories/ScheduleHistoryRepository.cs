/*
 * Reads ScheduleHistory entities, each with its Schedule included, from the main-module unit of
 * work and starts tracking on every loaded history entry before returning it. The Schedule
 * references themselves are not put into tracking. All three queries fail with
 * InvalidOperationException when the inherited UnitOfWork is not an IMainModuleUnitOfWork, and
 * ByIdWithNoLock runs ById inside a read-uncommitted transaction opened by the base repository,
 * committing it on success and rolling it back on failure.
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
using ScheduleHistory = Landmark.Domain.MainModule.Entities.ScheduleHistory;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using System.Globalization;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class ScheduleHistoryRepository : Repository<ScheduleHistory>, IScheduleHistoryRepository
    {
        public ScheduleHistoryRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {

        }
        /// <summary>
        /// Returns the entry with the given id, or null; more than one match makes SingleOrDefault
        /// throw.
        /// </summary>
        public ScheduleHistory ById(int id)
        {
            var mainDbContext = this.UnitOfWork as IMainModuleUnitOfWork;
            // A failed cast leaves mainDbContext null and sends control to the else branch that
            // throws.
            if (mainDbContext != null)
            {
                ScheduleHistory scheduleHistory = mainDbContext.ScheduleHistories.Include(x => x.Schedule).SingleOrDefault(x => x.Id == id);

                if (scheduleHistory != null)
                {
                    scheduleHistory.StartTracking();
                }

                return scheduleHistory;
            }

            else
            {
                throw new InvalidOperationException
                    (string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }
        /// <summary>
        /// IsolationLevel.ReadUncommitted lets ById see history rows that other transactions have
        /// not yet committed.
        /// </summary>
        public ScheduleHistory ByIdWithNoLock(int id)
        {
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            // The flag stops the finally block from committing after the catch block has rolled
            // the transaction back.
            var rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // Commits only after a normal return from ById, whose result has already been
                // computed at that point.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        /// <summary>
        /// Returns every history entry with its Schedule; an empty table gives an empty list.
        /// </summary>
        public override IEnumerable<ScheduleHistory> GetAll()
        {
            var mainDbContext = this.UnitOfWork as IMainModuleUnitOfWork;
            if (mainDbContext != null)
            {
                // Materialised once, so the history table is queried once.
                var scheduleHistorys = mainDbContext.ScheduleHistories.Include(x => x.Schedule).ToList();

                if (scheduleHistorys != null)
                {
                    // Tracking applies to the instances loaded here, which are the ones returned.
                    foreach (var item in scheduleHistorys)
                    {
                        item.StartTracking();
                    }
                }
                return scheduleHistorys;
            }

            else
            {
                throw new InvalidOperationException
                    (string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        /// <summary>
        /// A null filter throws ArgumentNullException before the unit of work is checked.
        /// </summary>
        public override IEnumerable<ScheduleHistory> ByFilter(Expression<Func<ScheduleHistory, bool>> filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var mainDbContext = this.UnitOfWork as IMainModuleUnitOfWork;
            
            var scheduleHistorys = new List<ScheduleHistory>();
            
            if (mainDbContext != null)
            {
                var query = mainDbContext.ScheduleHistories.Include(x => x.Schedule);

                if (query != null)
                {
                    // The filter is applied before ToList, and the tracked items are the returned
                    // ones; no match gives an empty list.
                    scheduleHistorys = query.Where(filter).ToList();
                    foreach (var item in scheduleHistorys)
                    {
                        item.StartTracking();
                    }
                }

                return scheduleHistorys;
            }

            else
            {
                throw new InvalidOperationException
                    (string.Format(CultureInfo.InvariantCulture,"Invalid Store Context", GetType().Name));
            }
        }
    }
}
