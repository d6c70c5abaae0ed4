/*
 * Reads Schedule entities from the main-module unit of work, offering three scheduler-oriented
 * queries alongside the standard repository lookups. The two list queries split schedules by their
 * IncludeData and IncludeImages flags: a schedule with either flag set goes to the document-info
 * list, while one with both flags clear and a positive QueryId goes to the scheduler list. ById,
 * GetAll and ByFilter eager-load ScheduleHistories and DocumentGroup and call StartTracking on
 * each schedule and its histories. The three scheduler queries load DocumentGroup only and call no
 * StartTracking. Every query throws InvalidOperationException if UnitOfWork is not an
 * IMainModuleUnitOfWork.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
#endregion
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using Landmark.Infrastructure.Data.MainModule.Properties;
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class ScheduleRepository : Repository<Schedule>, IScheduleRepository
    {
        /// <summary>
        /// Re-casts UnitOfWork on each access and yields null rather than throwing when the cast
        /// fails, which is why each caller checks it before use.
        /// </summary>
        private IMainModuleUnitOfWork ActiveContext
        {
            get { return UnitOfWork as IMainModuleUnitOfWork; }
        }

        public List<Schedule> GetScheduleItemsForDocInfo()
        {
            if (ActiveContext != null)
            {
                // Example: a schedule with IncludeData false and IncludeImages true is returned
                // here whatever its QueryId.
                return ActiveContext.Schedules.Include(x=>x.DocumentGroup).Where(x=>x.IncludeData||x.IncludeImages).ToList();
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));

        }

        public List<Schedule> GetScheduleItemsForScheduler()
        {
            if (ActiveContext != null)
            {
                // Example: QueryId 7 with both flags false is returned, but QueryId null or 0, or
                // any row with a flag set, is left out, so no schedule appears in both this list
                // and the document-info list.
                return ActiveContext.Schedules.Include(x=>x.DocumentGroup).Where(x => x.QueryId.HasValue && x.QueryId.Value > 0 &&!x.IncludeData&&!x.IncludeImages).ToList();
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));

        }

        /// <summary>
        /// Takes a long id, unlike ById's int; FirstOrDefault returns the first match or null and
        /// does not fail when ids repeat.
        /// </summary>
        public Schedule GetScheduleItemForScheduler(long scheduleId)
        {
            if (ActiveContext != null)
            {
                return  ActiveContext.Schedules.Include(x => x.DocumentGroup).FirstOrDefault(x => x.Id == scheduleId);
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));

        }

        public ScheduleRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Returns null for an unknown id, and SingleOrDefault throws InvalidOperationException if
        /// more than one schedule shares the id. DocumentGroup is loaded, but StartTracking is
        /// called only on the schedule and its histories.
        /// </summary>
        public Schedule ById(int id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                var schedule = context.Schedules.Include(x => x.ScheduleHistories)
                    .Include(x => x.DocumentGroup)
                    .SingleOrDefault(x => x.Id == id);
                if (schedule != null)
                {
                    schedule.StartTracking();
                    foreach (var history in schedule.ScheduleHistories)
                    {
                        history.StartTracking();
                    }
                }
                return schedule;
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
        public Schedule ByIdWithNoLock(int id)
        {
            // ReadUncommitted reads data that other transactions have not yet committed instead of
            // waiting on their locks.
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // Flagged before rolling back so the finally block does not also commit; on
                // success the commit runs only after ById's result has been taken.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(transaction);
            }
        }


        public override IEnumerable<Schedule> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // ToList reads every schedule together with its histories and document group
                // before tracking starts.
                var schedules = context.Schedules.Include(x => x.ScheduleHistories)
                    .Include(x => x.DocumentGroup).ToList();
                if (schedules != null)
                {
                    foreach (var schedule in schedules)
                    {
                        schedule.StartTracking();
                        foreach (var history in schedule.ScheduleHistories)
                        {
                            history.StartTracking();
                        }
                    }
                }
                return schedules;
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public override IEnumerable<Schedule> ByFilter(Expression<Func<Schedule, bool>> filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }
            var context = UnitOfWork as IMainModuleUnitOfWork;
            // Starts as an empty list, so an empty list is returned when no schedule matches.
            var result = new List<Schedule>();
            if (context != null)
            {
                var schedules = context.Schedules.Include(y => y.ScheduleHistories)
                    .Include(z => z.DocumentGroup);
                if (schedules != null)
                {
                    // The filter expression is composed into the query before ToList, so it runs
                    // at the data source; for example x => x.Id == 4 loads at most that schedule
                    // with its histories and group.
                    result = schedules.Where(filter).ToList();
                    foreach (var schedule in result)
                    {
                        schedule.StartTracking();
                        foreach (var history in schedule.ScheduleHistories)
                        {
                            history.StartTracking();
                        }
                    }
                }
                return result;
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }
}
