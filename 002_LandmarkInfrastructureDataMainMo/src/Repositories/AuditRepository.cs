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
    /// Repository for Audit entries; every entry it returns has had StartTracking called on it.
    /// </summary>
    public class AuditRepository : Repository<Audit>, IAuditRepository
    {
        #region Constructors

                /// <summary>
        /// Initializes an instance of a AuditRepository
        /// </summary>
        /// <param name="unitOfWork">The IUnitOfWork implementation that tracks updates for this repository.</param>
        /// <param name="traceManager">The <see cref="ITraceManager"/> implementation tracks tracing operations for this repository.</param>
        public AuditRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {            
        }

        #endregion

        #region IAuditRepository Implementation

        /// <summary>
        /// Returns the Audit instance with the matching Id from the repository.
        /// </summary>
        /// <param name="id">Id of the Audit to return</param>
        /// <returns>Instance of the Audit type with the given id.</returns>
        public Audit ById(int id)
        {
			// The unit of work must be an IMainModuleUnitOfWork to reach the Audits set; any other
			// context is reported as InvalidOperationException.
			if (UnitOfWork is IMainModuleUnitOfWork store)
            {
                // SingleOrDefault gives null when no row has this id and throws if more than one
                // does.
                Audit entity = store.Audits.SingleOrDefault(x => x.Id == id);
                
                // A missing id returns null, so there is nothing to track.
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
        /// Reads one Audit by id inside a ReadUncommitted transaction, so the read takes no shared
        /// locks and may see uncommitted rows.
        /// </summary>
        public Audit ByIdWithNoLock(int id)
        {
            // The scope is opened before ById so its query runs under this isolation level.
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
        /// Returns all Audit instances from the repository.
        /// </summary>
        /// <returns>List of type Audit instances</returns>
        public override IEnumerable<Audit> GetAll()
        {
		    // Same context check as ById, written with a cast and a null test.
		    IMainModuleUnitOfWork store = UnitOfWork as IMainModuleUnitOfWork;
            if (store != null)
            {
                var entities = store.Audits.ToList();
				// A null set skips tracking and is returned as null.
				if (entities != null)
                 {
                     foreach (var entity in entities)
                     {
                         // Enumerating runs the query so each entity starts tracking before the
                         // set is returned.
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
        /// Returns list of Audit instances filtered by the predicate from the repository.
        /// </summary>
        /// <param name="filter">Lambda predicate expression.</param>
        /// <returns>List of Audit instances matching the filter.</returns>
        public override IEnumerable<Audit> ByFilter(System.Linq.Expressions.Expression<Func<Audit, bool>> filter)
        {
            // A null filter is rejected before the context is touched.
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            
            IMainModuleUnitOfWork store = UnitOfWork as IMainModuleUnitOfWork;
            // Starts empty, so a null source set yields an empty list rather than null.
            List<Audit> entities = new List<Audit>();

            if (store != null)
            {
                var source = store.Audits;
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
