/*
 * Reads LogInfo entities through the LogInfoes set of the main-module unit of work and calls
 * StartTracking on each entity before it leaves the repository. ById, GetAll and ByFilter all need
 * the base UnitOfWork to be an IMainModuleUnitOfWork and otherwise throw
 * InvalidOperationException. ByIdWithNoLock runs ById inside a ReadUncommitted transaction,
 * commits it on success and rolls it back on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;


namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class LogInfoRepository : Repository<LogInfo>, ILogInfoRepository
    {
        public LogInfoRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }
public LogInfo ById(int id)
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork uow)
            {
                // SingleOrDefault returns null for an unknown id and throws when the id matches
                // more than one row. For example, ById(42) with no match returns null untouched.
                var data = uow.LogInfoes.SingleOrDefault(x => x.Id == id);
                if (data != null)
                {
                    data.StartTracking();
                }

                return data;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public LogInfo ByIdWithNoLock(int id)
        {
            // ReadUncommitted is the isolation level at which rows from still-open transactions
            // are readable.
            var scope = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                // Flagged first so that the finally block, which still runs, does not commit this
                // rolled-back scope.
                rolledBack = true;
                this.RollBackTransaction(scope);
                throw;
            }
            finally
            {
                // The commit happens after ById has produced its result and before that result
                // reaches the caller.
                if (!rolledBack) this.CommitTransaction(scope);
            }
        }

                public override IEnumerable<LogInfo> GetAll()
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork uow)
            {
                // Loads all rows; with none, the loop is skipped and an empty list is returned.
                var data = uow.LogInfoes.ToList();
                if (data != null)
                {
                    foreach (var item in data)
                    {
                        item.StartTracking();
                    }
                }

                return data;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public override IEnumerable<LogInfo> ByFilter(System.Linq.Expressions.Expression<Func<LogInfo, bool>> filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var uow = this.UnitOfWork as IMainModuleUnitOfWork;
            var returnData = new List<LogInfo>();
            if (uow != null)
            {
                var data = uow.LogInfoes;
                if (data != null)
                {
                    // The expression reaches the set's query provider unchanged; ToList executes
                    // it once and each match is then tracked.
                    returnData = data.Where(filter).ToList();
                    foreach (var item in returnData)
                    {
                        item.StartTracking();
                    }
                }

                return returnData;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }
    }
}
