/*
 * Loads GSCCCALog records from the main-module unit of work's GSCCCALogs set and calls
 * StartTracking on every entity it returns. ById, GetAll and ByFilter each cast the base
 * UnitOfWork to IMainModuleUnitOfWork and throw InvalidOperationException when the cast fails.
 * ByIdWithNoLock reuses ById but wraps it in a transaction requested at ReadUncommitted isolation.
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
    public class GSCCCALogRepository : Repository<GSCCCALog>, IGSCCCALogRepository
    {
        public GSCCCALogRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }
/// <summary>
/// Returns null for a missing id. SingleOrDefault throws InvalidOperationException when two or more
/// rows carry the same id.
/// </summary>
public GSCCCALog ById(int id)
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork uow)
            {
                var data = uow.GSCCCALogs.SingleOrDefault(x => x.Id == id);
                if (data != null)
                {
                    data.StartTracking();
                }

                return data;
            }
            else
            {
                // Reached only when the unit of work is not the main-module kind; nothing is
                // queried.
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public GSCCCALog ByIdWithNoLock(int id)
        {
            // The scope comes from the base class. Each path below ends it with either
            // RollBackTransaction or CommitTransaction, never both.
            var scope = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                this.RollBackTransaction(scope);
                // Rethrows the original exception after the rollback call, so callers still see
                // the lookup's failure.
                throw;
            }
            finally
            {
                if (!rolledBack) this.CommitTransaction(scope);
            }
        }

                public override IEnumerable<GSCCCALog> GetAll()
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork uow)
            {
                // An empty table gives an empty list; every row is materialized before tracking
                // starts.
                var data = uow.GSCCCALogs.ToList();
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

        public override IEnumerable<GSCCCALog> ByFilter(System.Linq.Expressions.Expression<Func<GSCCCALog, bool>> filter)
        {
            if (filter == null)
            {
                // A null filter is rejected before the unit of work is touched.
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var uow = this.UnitOfWork as IMainModuleUnitOfWork;
            var returnData = new List<GSCCCALog>();
            if (uow != null)
            {
                var data = uow.GSCCCALogs;
                if (data != null)
                {
                    // The expression tree goes to the set's query provider rather than a compiled
                    // delegate; the results are then tracked one by one.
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
