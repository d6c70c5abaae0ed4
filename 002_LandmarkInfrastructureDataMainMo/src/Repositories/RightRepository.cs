/*
 * Loads Right entities through the main-module unit of work, eager-loading each right's RoleRights
 * and calling StartTracking on every loaded right and role-right before returning them. ById,
 * GetAll and ByFilter each need UnitOfWork to be an IMainModuleUnitOfWork and throw
 * InvalidOperationException otherwise. ByIdWithNoLock runs ById inside a ReadUncommitted
 * transaction from the base repository, rolling back if the read throws and committing otherwise.
 */
#region

using System;
using System.Collections.Generic;
using System.Globalization;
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
#endregion

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class RightRepository : Repository<Right>, IRightRepository
    {
        public RightRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Returns null when no right has this id; SingleOrDefault throws InvalidOperationException
        /// if more than one row matches, so Id must be unique.
        /// </summary>
        public Right ById(int id)
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // Include brings RoleRights back in the same query, so the loop below walks an
                // already loaded collection.
                var right = context.Rights.Include(x => x.RoleRights)
                    .SingleOrDefault(x => x.Id == id);
                if (right != null)
                {
                    right.StartTracking();
                    foreach (var roleRight in right.RoleRights)
                    {
                        roleRight.StartTracking();
                    }
                }
                return right;
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public Right ByIdWithNoLock(int id)
        {
            // ReadUncommitted lets this read see rows other transactions have written but not
            // committed, instead of waiting on their locks.
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                // The finally block runs after ById's value has been computed, so on success the
                // commit happens while the caller still receives the right.
                return ById(id);
            }
            catch (Exception)
            {
                // Set before the rollback so the finally block does not also commit a transaction
                // that has already been rolled back.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // Commits only once ById has returned.
                if (!rolledBack)
                {
                    CommitTransaction(transaction);
                }
            }
        }


        public override IEnumerable<Right> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // ToList reads every right with its RoleRights in one query before tracking starts
                // on any of them.
                var rights = context.Rights.Include(x => x.RoleRights).ToList();
                if (rights != null)
                {
                    foreach (var right in rights)
                    {
                        right.StartTracking();
                        foreach (var roleRight in right.RoleRights)
                        {
                            roleRight.StartTracking();
                        }
                    }
                }
                return rights;
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public override IEnumerable<Right> ByFilter(Expression<Func<Right, bool>> filter)
        {
            if (filter == null)
            {
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }
            var context = UnitOfWork as IMainModuleUnitOfWork;
            var result = new List<Right>();
            if (context != null)
            {
                var rights = context.Rights.Include(y => y.RoleRights);
                if (rights != null)
                {
                    // The expression is composed into the query before ToList, so the data source
                    // evaluates it; for example x => x.Id > 5 loads only rights with ids above 5,
                    // each with its RoleRights, and an empty list comes back when nothing matches.
                    result = rights.Where(filter).ToList();
                    foreach (var right in result)
                    {
                        right.StartTracking();
                        foreach (var roleRight in right.RoleRights)
                        {
                            roleRight.StartTracking();
                        }
                    }
                }
                return result;
            }
            throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }
}
