/*
 * Reads GLNumber entities through the main-module unit of work and calls StartTracking on each one
 * before handing it back. ById, GetAll and ByFilter each check that the base UnitOfWork is an
 * IMainModuleUnitOfWork and throw InvalidOperationException if it is not. ByIdWithNoLock runs ById
 * inside a read-uncommitted transaction begun through the base class. It calls CommitTransaction
 * after a successful read and RollBackTransaction when the read throws.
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
    public class GLNumberRepository : Repository<GLNumber>, IGLNumberRepository
    {
        public GLNumberRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }
public GLNumber ById(int id)
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork uow)
            {
                // SingleOrDefault gives null when no row matches and throws when more than one
                // does. For example, ById(7) with no row 7 returns null and skips StartTracking.
                var data = uow.GLNumbers.SingleOrDefault(x => x.Id == id);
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

        public GLNumber ByIdWithNoLock(int id)
        {
            var scope = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            // Set in the catch block because finally still runs after it; without the flag a
            // rolled-back scope would also be passed to CommitTransaction.
            var rolledBack = false;
            try
            {
                // ById finishes reading the entity before the finally block calls
                // CommitTransaction, and only then is the value returned.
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

                public override IEnumerable<GLNumber> GetAll()
        {
            if (this.UnitOfWork is IMainModuleUnitOfWork uow)
            {
                // ToList loads every row at once; an empty set yields an empty list.
                var data = uow.GLNumbers.ToList();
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

        public override IEnumerable<GLNumber> ByFilter(System.Linq.Expressions.Expression<Func<GLNumber, bool>> filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var uow = this.UnitOfWork as IMainModuleUnitOfWork;
            // Starts empty so that a null set property returns an empty list instead of null.
            var returnData = new List<GLNumber>();
            if (uow != null)
            {
                var data = uow.GLNumbers;
                if (data != null)
                {
                    // Where receives the expression rather than a compiled delegate, so the set's
                    // query provider evaluates it; ToList runs it once, and only matching entities
                    // get StartTracking.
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
