/*
 * Reads LookupList entities through the main-module unit of work and returns them with change
 * tracking started on each one. ById, GetAll and ByFilter each cast the inherited UnitOfWork to
 * IMainModuleUnitOfWork, query its LookupLists set, call StartTracking on every entity found, and
 * throw InvalidOperationException when the cast fails. ByIdWithNoLock wraps ById in a
 * read-uncommitted transaction taken from the base repository, then commits it on success or rolls
 * it back on an exception.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using System.Linq.Expressions;
using System.Globalization;
using System.Transactions;
using IsolationLevel = System.Transactions.IsolationLevel;
using FENRIZA.Domain.Core.Entities;
#endregion

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Overrides GetAll and ByFilter from the generic base repository and adds the id lookups
    /// declared for ILookupListRepository.
    /// </summary>
    public class LookupListRepository : FENRIZA.Infrastructure.Data.Core.Repository<LookupList>, ILookupListRepository
    {
        #region Constructors

        /// <summary>
        /// LookupListRepository constructor
        /// </summary>
        /// <param name="unitOfWork">MainModuleUnitOfWork</param>
		/// <param name="traceManager">TraceManager</param>
        public LookupListRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #endregion

        #region LookupList Specific

        #region Composite Service Methods

        /// <summary>
        /// Gets a LookupList by ID
        /// </summary>
        /// <param name="id">LookupList.Id</param>
        /// <returns>LookupList</returns>
        public LookupList ById(int id)
        {
            // The `as` cast yields null rather than throwing, so a unit of work of another type
            // falls through to the exception below.
            var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;
            if (storeDataContext != null)
            {
                // SingleOrDefault returns null when no row has this id and throws if more than one
                // does; a null result is returned untracked.
                var entity = storeDataContext.LookupLists.SingleOrDefault(x => x.Id == id);
                if (entity != null)
                {
                    // set the change tracking policy on the way out
                    entity.StartTracking();
                }

                return entity;
            }

            // Reached only when the unit of work is not an IMainModuleUnitOfWork.
            throw new InvalidOperationException(
                string.Format(
                    CultureInfo.InvariantCulture,
                    "Invalid Store Context",
                    GetType().Name));
        }

        /// <summary>
        /// Gets a LookupList by ID
        /// </summary>
        /// <param name="id">LookupList.Id</param>
        /// <returns>LookupList</returns>
        public LookupList ByIdWithNoLock(int id)
        {
            // ReadUncommitted lets this read see rows that other transactions have not yet
            // committed.
            var objectScope = BeginTransaction(IsolationLevel.ReadUncommitted);
            // Set before the rollback so that the finally block does not also commit a scope that
            // was already rolled back.
            var rolledBack = false;

            try
            {
                // ById runs and its result is captured first; the finally block then commits
                // before the caller receives it.
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                // Any exception from ById, including the one for a wrong unit of work, rolls the
                // scope back and is then rethrown unchanged.
                RollBackTransaction(objectScope);
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(objectScope);
            }
        }

        #endregion

        #region base method overrides

        /// <summary>
        /// Gets all domain objects in the repository.
        /// </summary>
        /// <returns>All domain objects</returns>
        public override IEnumerable<LookupList> GetAll()
        {
            var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;
            if (storeDataContext != null)
            {
                // ToList runs the query at once, so every entity is loaded before tracking starts;
                // an empty set gives an empty list.
                var entities = storeDataContext.LookupLists.ToList();

                if (entities != null)
                {
                    // set the change tracking policy on the way out
                    foreach (var entity in entities)
                    {
                        entity.StartTracking();
                    }
                }

                return entities;
            }

            throw new InvalidOperationException(
                string.Format(
                    CultureInfo.InvariantCulture,
                    "Invalid Store Context",
                    GetType().Name));
        }

        /// <summary>
        /// Search Entity by given Filter
        /// </summary>
        /// <param name="filter">Filter Criteria</param>
        /// <returns>IEnumerable Entity</returns>
        public override IEnumerable<LookupList> ByFilter(Expression<Func<LookupList, bool>> filter)
        {
            // A null filter is rejected before the unit of work is touched.
            if (filter == null)
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            var storeDataContext = UnitOfWork as IMainModuleUnitOfWork;
            // Starts empty so that a null entity set returns an empty list instead of null.
            var entities = new List<LookupList>();
            if (storeDataContext != null)
            {
                var entitySet = storeDataContext.LookupLists;
                if (entitySet != null)
                {
                    // Only matching rows are loaded and tracked; for example, a filter matching
                    // none returns an empty list.
                    entities = entitySet.Where(filter).ToList();
                    // set the change tracking policy on the way out
                    foreach (var entity in entities)
                    {
                        entity.StartTracking();
                    }
                }

                return entities;
            }

            throw new InvalidOperationException(
                string.Format(
                    CultureInfo.InvariantCulture,
                    "Invalid Store Context",
                    GetType().Name));
        }

        #endregion

        #endregion
    }
}
