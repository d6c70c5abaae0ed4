/*
 * Reads LoginHistory entities from the LoginHistories set of the main-module unit of work and
 * calls StartTracking on every entity it returns. Each read method checks that the base UnitOfWork
 * is an IMainModuleUnitOfWork and throws InvalidOperationException if it is not. ByIdWithNoLock
 * wraps ById in a ReadUncommitted transaction from the base class. It commits after a successful
 * lookup and rolls back when the lookup throws.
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
    public class LoginHistoryRepository : Repository<LoginHistory>, ILoginHistoryRepository
    {
        public LoginHistoryRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }
/// <summary>
/// Finds one row by Id: none gives null with no StartTracking call, and a duplicate Id makes
/// SingleOrDefault throw InvalidOperationException.
/// </summary>
public LoginHistory ById(int id)
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork uow)
            {
                var data = uow.LoginHistories.SingleOrDefault(x => x.Id == id);
                if (data != null)
                {
                    data.StartTracking();
                }

                return data;
            }
            else
            {
                // Reached only when the unit of work cannot be cast; no query runs.
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public LoginHistory ByIdWithNoLock(int id)
        {
            // ReadUncommitted is the isolation level at which data from transactions that have not
            // committed is readable.
            var scope = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            // Raised in the catch so the finally block, which runs after it, does not commit a
            // scope already rolled back.
            var rolledBack = false;
            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                this.RollBackTransaction(scope);
                throw;
            }
            finally
            {
                if (!rolledBack) this.CommitTransaction(scope);
            }
        }

                public override IEnumerable<LoginHistory> GetAll()
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork uow)
            {
                // Every row is materialized before tracking starts; an empty set yields an empty
                // list.
                var data = uow.LoginHistories.ToList();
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

        public override IEnumerable<LoginHistory> ByFilter(System.Linq.Expressions.Expression<Func<LoginHistory, bool>> filter)
        {
            if (filter == null)
            {
                // A null filter is rejected before the unit of work is read.
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var uow = this.UnitOfWork as IMainModuleUnitOfWork;
            var returnData = new List<LoginHistory>();
            if (uow != null)
            {
                var data = uow.LoginHistories;
                if (data != null)
                {
                    // The filter stays an expression for the set's query provider; ToList runs it
                    // once and only matches are tracked.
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
