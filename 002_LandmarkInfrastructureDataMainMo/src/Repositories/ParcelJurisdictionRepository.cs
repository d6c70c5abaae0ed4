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
    /// Main module ParcelJurisdiction repository. Used for CRUD operations
    /// </summary>
    public class ParcelJurisdictionRepository : Repository<ParcelJurisdiction>, IParcelJurisdictionRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see>
        ///         <cref>ParcelJurisdictionRepository</cref>
        ///     </see>
        ///     class.
        /// </summary>
        /// <param name="unitOfWork">
        /// The Unit of Work.
        /// </param>
        /// <param name="traceManager">
        /// The trace manager.
        /// </param>
        public ParcelJurisdictionRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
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
        /// ParcelJurisdiction
        ///         <see cref="ParcelJurisdiction" />
        /// .
        /// </returns>
        public new ParcelJurisdiction ById(int id)
        {
            // The constructor requires IMainModuleUnitOfWork, so null here means the base class
            // stored something else.
            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            if (mainModuleCtx != null)
            {
                // SingleOrDefault returns null for a missing id and throws when the id matches
                // more than one row.
                var parcel = mainModuleCtx.ParcelJurisdictions.SingleOrDefault(x => x.Id == id);

                if (parcel != null)
                {
                    // Tracking is turned on only for an entity that was found.
                    parcel.StartTracking();
                }

                return parcel;
            }

            // The format string has no placeholder, so the type name argument is dropped from the
            // message.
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
        /// ParcelJurisdiction
        ///         <see cref="ParcelJurisdiction" />
        /// .
        /// </returns>
        public ParcelJurisdiction ByIdWithNoLock(int id)
        {
            // ReadUncommitted reads can return data from transactions that later roll back.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                // The result is computed before the finally block commits the scope.
                return ById(id);
            }
            catch (Exception)
            {
                // The finally block does not call CommitTransaction on this scope after this
                // rollback.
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
        /// Parcels queryable
        ///         <see cref="ParcelJurisdiction" />
        /// .
        /// </returns>
        public override IEnumerable<ParcelJurisdiction> GetAll()
        {
            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            if (mainModuleCtx != null)
            {
                // The set is loaded into a list, so it is queried once.
                IEnumerable<ParcelJurisdiction> parcels = mainModuleCtx.ParcelJurisdictions.ToList();

                if (parcels != null)
                {
                    // This loop loads all jurisdictions to start tracking on them.
                    foreach (var parcel in parcels)
                    {
                        parcel.StartTracking();
                    }
                }

                // The caller gets the instances tracked above.
                return parcels;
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
        /// ParcelJurisdiction queryable
        ///         <see cref="ParcelJurisdiction" />
        /// .
        /// </returns>
        public override IEnumerable<ParcelJurisdiction> ByFilter(System.Linq.Expressions.Expression<Func<ParcelJurisdiction, bool>> filter)
        {
            if (filter == null)
            {
                // A null filter is rejected before the context is touched.
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            // The empty list is returned if the set is null, so callers never get null here.
            var parcels = new List<ParcelJurisdiction>();

            if (mainModuleCtx != null)
            {
                var dbParcels = mainModuleCtx.ParcelJurisdictions;

                if (dbParcels != null)
                {
                    // Materializing with ToList keeps the tracked entities and the returned ones
                    // identical.
                    parcels = dbParcels.Where(filter).ToList();

                    foreach (var parcel in parcels)
                    {
                        parcel.StartTracking();
                    }
                }

                return parcels;
            }

            throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }

    #endregion
}
