using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Transactions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Main module OverRide repository. Used for CRUD operations
    /// </summary>
    public class OverrideRepository : Repository<Override>, IOverrideRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see>
        ///         <cref>OverrideRepository</cref>
        ///     </see>
        ///     class.
        /// </summary>
        /// <param name="unitOfWork">
        /// The Unit of Work.
        /// </param>
        /// <param name="traceManager">
        /// The trace manager.
        /// </param>
        public OverrideRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #region CRUD

        /// <summary>
        /// The by id.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// OverRide
        ///         <see cref="Override" />
        /// .
        /// </returns>
        public new Override ById(int id)
        {
            // The constructor takes an IMainModuleUnitOfWork, so this cast only yields null if the
            // base class holds a different unit of work.
            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            if (mainModuleCtx != null)
            {
                // SingleOrDefault throws if more than one row has this id; it returns null when
                // none matches.
                var parcel = mainModuleCtx.Overrides.SingleOrDefault(x => x.Id == id);

                if (parcel != null)
                {
                    // Tracking starts only after the entity is loaded, so loading itself records
                    // no change.
                    parcel.StartTracking();
                }

                return parcel;
            }

            // The format string has no placeholder, so the type name passed here never appears in
            // the message.
            throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// The by id with no lock.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// Override
        ///         <see cref="Override" />
        /// .
        /// </returns>
        public Override ByIdWithNoLock(int id)
        {
            // ReadUncommitted lets this read see rows other transactions have not committed yet,
            // and it does not wait on their locks.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                // The entity is fetched inside the scope, before the finally block runs.
                return ById(id);
            }
            catch (Exception)
            {
                // After a rollback the finally block does not call CommitTransaction on the same
                // scope.
                rolledBack = true;
                RollBackTransaction(scope);
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(scope);
            }
        }

        /// <summary>
        /// The get all.
        /// </summary>
        /// <returns>
        /// OverRide queryable
        ///         <see cref="Override" />
        /// .
        /// </returns>
        public override IEnumerable<Override> GetAll()
        {
            // This method starts tracking on every entity before returning.
            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            if (mainModuleCtx != null)
            {
                // The set is loaded into a list, so the loop below and the caller use the same
                // instances.
                IEnumerable<Override> overRides = mainModuleCtx.Overrides.ToList();

                if (overRides != null)
                {
                    // Enumerating here loads every row in the table.
                    foreach (var overRide in overRides)
                    {
                        overRide.StartTracking();
                    }
                }

                // The caller gets the entities tracked above.
                return overRides;
            }

            throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// The by filter.
        /// </summary>
        /// <param name="filter">
        /// The filter.
        /// </param>
        /// <returns>
        /// OverRide queryable
        ///         <see cref="Override" />
        /// .
        /// </returns>
        public override IEnumerable<Override> ByFilter(System.Linq.Expressions.Expression<Func<Override, bool>> filter)
        {
            // A null filter is rejected up front instead of passing it to Where.
            if (filter == null)
            {
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            // Starting from an empty list means a null set yields an empty result, not null.
            var overRides = new List<Override>();

            if (mainModuleCtx != null)
            {
                var dbOverRides = mainModuleCtx.Overrides;

                if (dbOverRides != null)
                {
                    // ToList runs the query once, so the entities tracked below are the same
                    // instances returned.
                    overRides = dbOverRides.Where(filter).ToList();

                    foreach (var overRide in overRides)
                    {
                        overRide.StartTracking();
                    }
                }

                return overRides;
            }

            throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }

    #endregion
}
