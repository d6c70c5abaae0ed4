/*
 * Loads Role entities from the main-module unit of work, together with their RoleRights and
 * UserRoles, and starts tracking on each loaded role and each of its listed children before
 * handing them back. ById, GetAll and ByFilter each cast the inherited UnitOfWork to
 * IMainModuleUnitOfWork and throw InvalidOperationException when that cast fails. ByIdWithNoLock
 * wraps ById in a read-uncommitted transaction from the base repository, committing it on success
 * and rolling it back on failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using Role = Landmark.Domain.MainModule.Entities.Role;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using System.Globalization;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Role repository whose reads also bring back each role's RoleRights and UserRoles; the base
    /// Repository&lt;Role&gt; supplies UnitOfWork and the transaction helpers used below.
    /// </summary>
    public class RoleRepository : Repository<Role>, IRoleRepository
    {
        public RoleRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Returns the role with the given id, or null when none matches; SingleOrDefault throws if
        /// more than one row has that id.
        /// </summary>
        public Role ById(int id)
        {
            // The cast yields null when the unit of work does not implement IMainModuleUnitOfWork,
            // which is the case the check below rejects.
            var mainDbContext = this.UnitOfWork as IMainModuleUnitOfWork;

            if (mainDbContext == null)
            {
                throw new InvalidOperationException
                    (string.Format(CultureInfo.InvariantCulture, "Invalid Store Context",GetType().Name));
            }

            // Both navigation collections are included so the loops below can start tracking the
            // children of the loaded role.
            var role = mainDbContext.Roles.Include(x => x.RoleRights).Include(x => x.UserRoles).SingleOrDefault(x => x.Id == id);
            
            // Tracking starts on the role first and then on each child; a null result skips all
            // tracking and is returned as is.
            if (role != null)
                {
                    role.StartTracking();
                foreach (RoleRight item in role.RoleRights)
                    item.StartTracking();
                foreach (UserRole item in role.UserRoles)
                    item.StartTracking();
            }

            return role;
        }

        /// <summary>
        /// Reads through ById under IsolationLevel.ReadUncommitted, so rows changed by other
        /// transactions that have not committed may be seen.
        /// </summary>
        public Role ByIdWithNoLock(int id)
        {
            var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            // The flag keeps the finally block from committing a transaction the catch block has
            // already rolled back.
            var rolledBack = false;
            try
            {
                // The role is computed before the finally block runs, so the transaction is
                // committed after the read and before the caller receives the result.
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(transaction);
                // A bare throw keeps the original exception and stack trace for the caller.
                throw;
            }
            finally
            {
                if (!rolledBack)
                    CommitTransaction(transaction);
            }
        }

        /// <summary>
        /// Returns every role with its rights and user links; an empty table gives an empty list.
        /// </summary>
        public override IEnumerable<Role> GetAll()
        {
            var mainDbContext = this.UnitOfWork as IMainModuleUnitOfWork;
            
            if (mainDbContext == null)
            {
                throw new InvalidOperationException
                    (string.Format(CultureInfo.InvariantCulture,"Invalid Store Context", GetType().Name));
            }
            
            // ToList runs the query once, so the caller gets the same instances that start
            // tracking here.
            var roles = mainDbContext.Roles.Include(x => x.RoleRights).Include(x => x.UserRoles).ToList();
            
            if (roles != null)
            {
                // Tracking is switched on for the entities loaded above, which are the ones
                // returned.
                foreach (var item in roles)
                {
                    item.StartTracking();
                    foreach (RoleRight iitem in item.RoleRights)
                        iitem.StartTracking();
                    foreach (UserRole iitem in item.UserRoles)
                        iitem.StartTracking();
                }
                
            }

            return roles;
        }

        /// <summary>
        /// The filter is checked before the unit of work, so a null filter raises
        /// ArgumentNullException even when the context is invalid.
        /// </summary>
        public override IEnumerable<Role> ByFilter(Expression<Func<Role, bool>> filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var mainDbContext = this.UnitOfWork as IMainModuleUnitOfWork;
            
            var roles = new List<Role>();
            
            if (mainDbContext == null)
            {
                throw new InvalidOperationException
                    (string.Format(CultureInfo.InvariantCulture,"Invalid Store Context", GetType().Name));
            }
            
            var query = mainDbContext.Roles.Include(x => x.RoleRights).Include(x => x.UserRoles);
            
            if (query != null)
            {
                // Only roles matching the filter are returned, and the listed instances are the
                // ones that start tracking; no match gives an empty list.
                roles = query.Where(filter).ToList();
                foreach (var item in roles)
                {
                    item.StartTracking();
                    foreach (RoleRight iitem in item.RoleRights)
                        iitem.StartTracking();
                    foreach (UserRole iitem in item.UserRoles)
                        iitem.StartTracking();
                }
            }

            return roles;
        }
    }
}
