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
    /// Main module PaymentType repository. Used for CRUD operations
    /// </summary>
    public class PaymentTypeRepository : Repository<PaymentType>, IPaymentTypeRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PaymentTypeRepository" /> class.
        /// </summary>
        /// <param name="unitOfWork">
        /// The Unit of Work.
        /// </param>
        /// <param name="traceManager">
        /// The trace manager.
        /// </param>
        public PaymentTypeRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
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
        /// PaymentType
        ///         <see cref="PaymentType" />
        /// .
        /// </returns>
        public new PaymentType ById(int id)
        {
            // The cast relies on the base class holding the same IMainModuleUnitOfWork passed to
            // the constructor.
            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            if (mainModuleCtx != null)
            {
                // SingleOrDefault throws when more than one row shares the id, and returns null
                // when none does.
                var parcel = mainModuleCtx.PaymentTypes.SingleOrDefault(x => x.Id == id);

                if (parcel != null)
                {
                    // Tracking starts only after loading, so the load is not recorded as a change.
                    parcel.StartTracking();
                }

                return parcel;
            }

            // The type name argument is unused because the format string has no placeholder.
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
        /// PaymentType
        ///         <see cref="PaymentType" />
        /// .
        /// </returns>
        public PaymentType ByIdWithNoLock(int id)
        {
            // This read does not wait on other transactions' locks and may see uncommitted rows.
            var scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                // The value is returned only after the finally block commits.
                return ById(id);
            }
            catch (Exception)
            {
                // CommitTransaction in the finally block is not called after this rollback.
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
        /// PaymentTypes queryable
        ///         <see cref="PaymentType" />
        /// .
        /// </returns>
        public override IEnumerable<PaymentType> GetAll()
        {
            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            if (mainModuleCtx != null)
            {
                // The set is loaded once into a list that the loop below and the caller share.
                IEnumerable<PaymentType> paymentTypes = mainModuleCtx.PaymentTypes.ToList();

                if (paymentTypes != null)
                {
                    foreach (var paymentType in paymentTypes)
                    {
                        // Every payment type is loaded to turn on tracking.
                        paymentType.StartTracking();
                    }
                }

                // The caller gets the loaded list.
                return paymentTypes;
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
        /// PaymentType queryable
        ///         <see cref="PaymentType" />
        /// .
        /// </returns>
        public override IEnumerable<PaymentType> ByFilter(System.Linq.Expressions.Expression<Func<PaymentType, bool>> filter)
        {
            if (filter == null)
            {
                // The filter must be non-null; Where would fail on it otherwise.
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var mainModuleCtx = UnitOfWork as IMainModuleUnitOfWork;

            // An empty list is the result when the set is null.
            var paymentTypes = new List<PaymentType>();

            if (mainModuleCtx != null)
            {
                var dbPaymentTypes = mainModuleCtx.PaymentTypes;

                if (dbPaymentTypes != null)
                {
                    // ToList executes once so tracking applies to the same objects that are
                    // returned.
                    paymentTypes = dbPaymentTypes.Where(filter).ToList();

                    foreach (var paymentType in paymentTypes)
                    {
                        paymentType.StartTracking();
                    }
                }

                return paymentTypes;
            }

            throw new InvalidOperationException(string.Format(
                        CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }
    }

    #endregion
}
