#region Using Directives

using Landmark.Domain.MainModule;
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.CrossCutting.Logging;

#endregion

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Repository for AppVersion entries; every entry it returns has had StartTracking called on
    /// it.
    /// </summary>
    public class AppVersionRepository : Repository<AppVersion>, IAppVersionRepository
    {
        #region Constructors

                /// <summary>
        /// Initializes an instance of a AppVersionRepository
        /// </summary>
        /// <param name="unitOfWork">The IUnitOfWork implementation that tracks updates for this repository.</param>
        /// <param name="traceManager">The <see cref="ITraceManager"/> implementation tracks tracing operations for this repository.</param>
        public AppVersionRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {            
        }

        #endregion

        #region IAppVersionRepository Implementation

        /// <summary>
        /// Returns the AppVersion instance with the matching Id from the repository.
        /// </summary>
        /// <param name="id">Id of the AppVersion to return</param>
        /// <returns>Instance of the AppVersion type with the given id.</returns>
        public AppVersion ById(int id)
        {
			// The unit of work must be an IMainModuleUnitOfWork to reach the AppVersions set; any
			// other context is reported as InvalidOperationException.
			if (UnitOfWork is IMainModuleUnitOfWork store)
            {
                // SingleOrDefault gives null when no row has this id and throws if more than one
                // does, so ids are expected to be unique.
                AppVersion entity = store.AppVersions.SingleOrDefault(x => x.Id == id);
                
                // A missing id returns null rather than throwing, so there is nothing to track.
                if (entity != null)
                {
                    entity.StartTracking();
                }
                return entity;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }

        /// <summary>
        /// Reads one AppVersion by id inside a ReadUncommitted transaction, so the read takes no
        /// shared locks and may see uncommitted rows.
        /// </summary>
        public AppVersion ByIdWithNoLock(int id)
        {
            // The isolation level is set on the scope before ById runs, so the query inside picks
            // it up.
            System.Transactions.TransactionScope scope = BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(scope);
                // Rethrow keeps the original exception and stack for the caller.
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(scope);
            }
        }
        
        #endregion

        #region Overrides of Repository<T>

        /// <summary>
        /// Returns all AppVersion instances from the repository.
        /// </summary>
        /// <returns>List of type AppVersion instances</returns>
        public override IEnumerable<AppVersion> GetAll()
        {
		    // Same context check as ById, written with a cast and a null test.
		    IMainModuleUnitOfWork store = UnitOfWork as IMainModuleUnitOfWork;
            if (store != null)
            {
                var entities = store.AppVersions.ToList();
				// A null set skips tracking and is returned as null.
				if (entities != null)
                 {
                     foreach (var entity in entities)
                     {
                         // Enumerating here runs the query once so each entity can start tracking
                         // before the set is handed back.
                         entity.StartTracking();
                     }
                 }
                 return entities;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }

        /// <summary>
        /// Returns list of AppVersion instances filtered by the predicate from the repository.
        /// </summary>
        /// <param name="filter">Lambda predicate expression.</param>
        /// <returns>List of AppVersion instances matching the filter.</returns>
        public override IEnumerable<AppVersion> ByFilter(System.Linq.Expressions.Expression<Func<AppVersion, bool>> filter)
        {
            // A null filter is rejected before the context is touched.
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            
            IMainModuleUnitOfWork store = UnitOfWork as IMainModuleUnitOfWork;
            // Starts empty, so a null source set yields an empty list rather than null.
            List<AppVersion> entities = new List<AppVersion>();

            if (store != null)
            {
                var source = store.AppVersions;
				if (source != null)
				{
                    // ToList runs the query now, so tracking applies to the exact objects
                    // returned.
                    entities = source.Where(filter).ToList();
                    foreach (var entity in entities)
                    {
                        entity.StartTracking();
                    }
				}
                return entities;
            }
            else
            {
                throw new InvalidOperationException(string.Format(System.Globalization.CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
            }
        }

        #endregion
    }
}
