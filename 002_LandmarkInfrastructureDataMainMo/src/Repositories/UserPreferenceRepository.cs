/*
 * Loads UserPreference entities through the main-module unit of work with no related data
 * included, and switches each returned entity into change tracking. ById, GetAll and ByFilter each
 * cast the base UnitOfWork to IMainModuleUnitOfWork and throw InvalidOperationException when that
 * cast fails. ByIdWithNoLock runs ById inside a read-uncommitted transaction scope from the base
 * class. It commits after a successful read, and rolls back and rethrows when the read fails.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.Data.Core;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
   public class UserPreferenceRepository : Repository<UserPreference>, IUserPreferenceRepository
    {
        #region constructor

        public UserPreferenceRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
            
        {
        }
        #endregion

        #region pubic methods

        /// <summary>
        /// Returns null for an unknown id, and SingleOrDefault throws if the id matches more than
        /// one row. Only a found entity is tracked.
        /// </summary>
        public UserPreference ById(int id)
        {
            var store = UnitOfWork as IMainModuleUnitOfWork;
            if (store != null)
            {
                UserPreference entity = store.UserPreferences
                    .SingleOrDefault(x => x.Id == id);
                if (entity != null)
                {
                    entity.StartTracking();
                }
                return entity;
            }
            throw new InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// The rolledBack flag prevents a commit in the finally block after the catch block has
        /// already rolled back. On success the commit happens before the result is returned.
        /// </summary>
        public UserPreference ByIdWithNoLock(int id)
        {
            TransactionScope stran = BeginTransaction(IsolationLevel.ReadUncommitted);
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(stran);
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(stran);
            }
        }

        /// <summary>
        /// The full set is loaded by ToList, which gives an empty list rather than null for an
        /// empty table. Each entity is then tracked.
        /// </summary>
        public override IEnumerable<UserPreference> GetAll()
        {
            var store = UnitOfWork as IMainModuleUnitOfWork;
            if (store != null)
            {
                var entities = store.UserPreferences.ToList();
                if (entities != null)
                {
                    foreach (UserPreference entity in entities)
                    {
                        entity.StartTracking();
                    }
                }
                return entities;
            }
            throw new InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }



        /// <summary>
        /// A null filter throws ArgumentNullException before the store is used. The expression is
        /// applied to the store's query, so the provider evaluates it. No match leaves an empty
        /// list, and every matched entity is tracked before return.
        /// </summary>
        public override IEnumerable<UserPreference> ByFilter(
            System.
            Linq.Expressions.
            Expression<Func<UserPreference, bool>>
            filter)
        {
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var store = UnitOfWork as IMainModuleUnitOfWork;

            List<UserPreference> entities = new List<UserPreference>();
            if (store != null)
            {
                var userPreferences = store.UserPreferences;
                if (userPreferences != null)
                {
                    entities = userPreferences.Where(filter).ToList();
                    foreach (UserPreference entity in entities)
                    {
                        entity.StartTracking();
                    }
                }
                return entities;


            }
            throw new InvalidOperationException(
                string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
        #endregion
    }
}
