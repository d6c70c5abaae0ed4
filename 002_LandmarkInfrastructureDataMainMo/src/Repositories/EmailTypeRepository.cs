/*
 * Reads EmailType records, with their email queues where included, through the main-module unit of
 * work, and marks what it loads for change tracking before returning it. ById, GetAll, ByFilter
 * and ByCategory each cast the base UnitOfWork to IMainModuleUnitOfWork and throw
 * InvalidOperationException when the cast yields null. ByIdWithNoLock runs ById inside a
 * read-uncommitted transaction. GetDeferredAgents builds one LINQ to Entities query that picks the
 * agents due a deferred overdue email.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using Agent = Landmark.Domain.MainModule.Entities.Agent;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class EmailTypeRepository : Repository<EmailType>, IEmailTypeRepository
    {
        public EmailTypeRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        public EmailType ById(int id)
        {
             var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
             EmailType result;
             if (mainModuleUnitOfWork != null)
             {
                // Include loads the queues in the same query; SingleOrDefault returns null when no
                // row matches and throws if several rows share the id.
                result = mainModuleUnitOfWork.EmailTypes.Include(x => x.EmailQueues).SingleOrDefault(x => x.Id == id);
                if (result != null)
                {
                    // Tracking starts only after loading, so edits the caller makes to the type or
                    // any of its queues are recorded from this point.
                    result.StartTracking();
                    foreach (var EmailQueuesEx in result.EmailQueues)
                        EmailQueuesEx.StartTracking();
                }
                return result;
            }

            throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public EmailType ByIdWithNoLock(int id)
        {
            // Requests read-uncommitted isolation, under which the read can see rows other
            // transactions have not yet committed.
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            // The flag stops the finally block from committing a transaction the catch block has
            // already rolled back.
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
                // On success the commit runs after ById has produced its value but before the
                // caller receives it.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        public override IEnumerable<EmailType> GetAll()
        {
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            IEnumerable<EmailType> result;
            if (mainModuleUnitOfWork != null)
            {
                // A list is returned, so the caller's enumeration does not query the database again.
                var q = mainModuleUnitOfWork.EmailTypes.Include(x => x.EmailQueues).ToList();
                if (q != null)
                {
                    foreach (EmailType x in q)
                    {
                        x.StartTracking();
                        foreach (var EmailQueuesEx in x.EmailQueues)
                            EmailQueuesEx.StartTracking();
                    }
                }
                result = q;
                return result;
            }

            throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public override IEnumerable<EmailType> ByFilter(Expression<Func<EmailType, bool>> filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            List<EmailType> result = new List<EmailType>();
            IEnumerable<EmailType> retval;
            if (mainModuleUnitOfWork != null)
            {
                var q = mainModuleUnitOfWork.EmailTypes.Include(x => x.EmailQueues);
                if (q != null)
                {
                    // The filter is composed onto the query before ToList, so it is evaluated by
                    // the database, not in memory.
                    result = q.Where(filter).ToList();
                    foreach (var x in result)
                    {
                        x.StartTracking();
                        foreach (var EmailQueuesEx in x.EmailQueues)
                            EmailQueuesEx.StartTracking();
                    }
                }
                retval = result;
                return retval;
            }

            throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public IEnumerable<EmailType> ByCategory(int category)
        {
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUnitOfWork != null)
            {
                // Queues are not included here, so only the types themselves start tracking.
                var result = mainModuleUnitOfWork.EmailTypes.Where(x => x.Category == category).ToList();
                if ((result != null) && (result.Count() > 0))
                {
                    result.ForEach(x => x.StartTracking());
                }

                return result;
            }

            throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public IEnumerable<Agent> GetDeferredAgents(DateTime startDate, int dayOfMonth)
        {
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            // The inner join drops orders whose AgentId has no matching agent, and Distinct
            // collapses agents with several qualifying orders into one.
            return mainModuleUnitOfWork.Orders
                .Join(mainModuleUnitOfWork.Agents, order => order.AgentId, agent => agent.Id,
                    (order, agent) => new {order, agent})
                .Where(x =>
                    (x.order.Status != "posted" || x.order.Status == null) &&
                    x.order.TransactionType == 5 &&
                    x.order.AgentId.HasValue &&
                    x.order.Documents.Any(y => y.DocumentFees.Any(z => z.TotalAmount > 0)) &&
                    x.order.CreateDate > startDate &&
                    x.agent.Email != "" &&
                    x.agent.Email != null &&
                    ((DateTime.Now.Day == dayOfMonth &&
                    !x.agent.EmailQueues.Any(y => y.EmailType.Code == "DaysOverDueDeferred" &&
                    DbFunctions.TruncateTime(y.CreateDate) == DbFunctions.CreateDateTime(y.CreateDate.Year, y.CreateDate.Month, dayOfMonth, null, null, null))) ||
                    !x.agent.EmailQueues.Any(y => y.EmailType.Code == "DaysOverDueDeferred" &&
                    y.CreateDate >= DbFunctions.AddMonths(DbFunctions.TruncateTime(DateTime.Now), -1))))
                .Select(x => x.agent)
                .Distinct()
                .AsEnumerable();
        }
    }
}
