/*
 * Loads RoleRight entities from the main-module unit of work with their Role and Right references
 * included, and starts tracking on each loaded RoleRight, though not on the included Role or
 * Right. ById returns one row or null, GetAll and ByFilter return lists, and all three throw
 * InvalidOperationException when the inherited UnitOfWork is not an IMainModuleUnitOfWork.
 * ByIdWithNoLock runs ById inside a read-uncommitted transaction from the base repository,
 * committing on success and rolling back and rethrowing on failure.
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
using RoleRight = Landmark.Domain.MainModule.Entities.RoleRight;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using System.Globalization;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class RoleRightRepository : Repository<RoleRight>, IRoleRightRepository
    {
        public RoleRightRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Tracking starts on the RoleRight only; the included Role and Right are returned as
        /// loaded.
        /// </summary>
        public RoleRight ById(int id)
        {
            var mainDbContext = this.UnitOfWork as IMainModuleUnitOfWork;
            
            if (mainDbContext != null)
            {
                // SingleOrDefault gives null for an unknown id and throws if the id matches more
                // than one row.
                RoleRight role = mainDbContext.RoleRights.Include(x => x.Role).Include(x => x.Right).SingleOrDefault(x => x.Id == id);
                
                if (role != null)
                {
                    role.StartTracking();
                }

                return role;
            }

            else
            {
                throw new InvalidOperationException
                    (string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }

        }
        /// <summary>
        /// ReadUncommitted lets this read see changes from other transactions that have not yet
        /// committed.
        /// </summary>
        public RoleRight ByIdWithNoLock(int id)
        {
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            // Set only in the catch block, so the finally block commits exactly when ById returned
            // normally.
            var rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                // A failed read is rolled back before the exception is rethrown unchanged to the
                // caller.
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                if (!rolledBack)
                    CommitTransaction(transaction);
            }
        }
        /// <summary>
        /// Returns all role-right links with their Role and Right; an empty table yields an empty
        /// list.
        /// </summary>
        public override IEnumerable<RoleRight> GetAll()
        {
            var mainDbContext = this.UnitOfWork as IMainModuleUnitOfWork;
            
            if (mainDbContext != null)
            {
                // ToList runs the query once, so the caller gets the same instances that start
                // tracking here.
                var roleRights = mainDbContext.RoleRights.Include(x => x.Role).Include(x => x.Right).ToList();
                
                if (roleRights != null)
                {
                    foreach (var item in roleRights)
                    {
                        item.StartTracking();
                    }
                }

                return roleRights;
            }
            else
            {
                throw new InvalidOperationException
                    (string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        /// <summary>
        /// A null filter is rejected before the unit of work is examined.
        /// </summary>
        public override IEnumerable<RoleRight> ByFilter(Expression<Func<RoleRight, bool>> filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var mainDbContext = this.UnitOfWork as IMainModuleUnitOfWork;
            
            var roleRights = new List<RoleRight>();
            
            if (mainDbContext != null)
            {
                var query = mainDbContext.RoleRights.Include(x => x.Role).Include(x => x.Right);
               
                if (query != null)
                {
                    // Only rows matching the filter are loaded; ToList produces the list whose
                    // items start tracking, so no match returns an empty list.
                    roleRights = query.Where(filter).ToList();
                    foreach (var item in roleRights)
                    {
                        item.StartTracking();
                    }
                }
                return roleRights;
            }

            else
            {
                throw new InvalidOperationException
                    (string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }
    }
}
