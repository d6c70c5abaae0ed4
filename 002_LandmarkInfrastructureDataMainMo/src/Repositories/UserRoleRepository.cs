using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Linq.Expressions;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Landmark.Domain.MainModule.Entities;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;

using System.Transactions;
using Landmark.Domain.MainModule;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Repository for user roles that loads each role together with its Role navigation and
    /// switches on change tracking for every entity it hands back.
    /// </summary>
    public class UserRoleRepository : Repository<UserRole>, IUserRoleRepository
    {
        public UserRoleRepository(IMainModuleUnitOfWork unitOfWork, FENRIZA.Infrastructure.CrossCutting.Logging.ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
            // do nothing
        }

        public UserRole ById(int id)
        {
            var store = this.UnitOfWork as IMainModuleUnitOfWork;
            if (store != null)
            {
                // SingleOrDefault returns null when no row has this id and throws when more than
                // one does.
                var find = store.UserRoles.Include(x => x.Role).SingleOrDefault(x => x.Id == id);
                if (find != null)
                {
					find.StartTracking();
                }

                return find;
            }
            else
            {
                // The format string has no placeholder, so the type name passed here never appears
                // in the message.
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }
        /// <summary>
        /// Runs ById inside a read-uncommitted scope so the read ignores locks held by other
        /// transactions and may see uncommitted rows.
        /// </summary>
        public UserRole ByIdWithNoLock(int id)
        {
            TransactionScope transactionScope = base.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                // On failure the scope is rolled back first; the finally block below then skips
                // CommitTransaction.
                rolledBack = true;
                base.RollBackTransaction(transactionScope);
                throw;
            }
            finally
            {
                // Commits on the success path only, after the return value from ById has been
                // computed.
                if (!rolledBack) base.CommitTransaction(transactionScope);
            }
        }

        /// <summary>
        /// Gets all elements of this type.
        /// </summary>
        /// <returns>Return all elements</returns>
        public override IEnumerable<UserRole> GetAll()
        {
            var store = this.UnitOfWork as IMainModuleUnitOfWork;
            if (store != null)
            {
                var find = store.UserRoles.Include(x => x.Role).ToList();
                if (find != null)
                {
					// ToList runs the query once, so the caller gets the same instances that start
					// tracking here.
					foreach (var e in find)
					{
						e.StartTracking();
					}
                }
                
                return find;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }

        /// <summary>
        /// Finds elements of this type in the context by given filter.
        /// </summary>
        /// <param name="filter">Filter expression. Cannot be null.</param>
        /// <returns>Filtered elements</returns>
        public override IEnumerable<UserRole> ByFilter(System.Linq.Expressions.Expression<Func<UserRole, bool>> filter)
        {
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            IMainModuleUnitOfWork store = this.UnitOfWork as IMainModuleUnitOfWork;
            var data = new List<UserRole>();

            if (store != null)
            {
                var find = store.UserRoles.Include(x => x.Role);

                if (find != null)
                {
                    // ToList runs the query once, so the list returned holds the same instances
                    // that were marked for tracking.
                    data = find.Where(filter).ToList();
					foreach (var e in data)
					{
						e.StartTracking();
					}
                }

                return data;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }
    }
}
