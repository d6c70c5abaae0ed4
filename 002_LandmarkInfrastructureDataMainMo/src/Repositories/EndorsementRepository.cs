using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using Entities = Landmark.Domain.MainModule.Entities;
using System.Transactions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <seealso cref="FENRIZA.Infrastructure.Data.Core.Repository{Endorsement}" />
    /// <seealso cref="IEndorsementRepository" />
    public class EndorsementRepository : Repository<Entities.Endorsement>, Domain.MainModule.IEndorsementRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EndorsementRepository"/> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="traceManager">The trace manager.</param>
        public EndorsementRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// By the identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException">Invalid Store Context
        /// </exception>
        public Entities.Endorsement ById(int id)
        {
            // The base class stores the unit of work as a general type, so it is cast back to
            // reach the Endorsements set; any other unit of work ends in the exception below.
            var unitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (unitOfWork != null)
            {
                // Include loads the document types in the same query, so they are available after
                // the context is gone and the loop below can start tracking on each.
                var result = unitOfWork.Endorsements.Include(x => x.DocumentTypes)
                    .SingleOrDefault(x => x.Id == id);
                // SingleOrDefault returns null when no row has this id and throws if more than one
                // does; a null result is returned as is, with no tracking started.
                if (result != null)
                {
                    result.StartTracking();
                    foreach (var item in result.DocumentTypes) item.StartTracking();
                }
                return result;
            }
            else
            {
                // The format string has no placeholder, so the type name passed here does not show
                // up in the message.
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        /// <summary>
        /// By the identifier with no lock.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public Entities.Endorsement ByIdWithNoLock(int id)
        {
            // ById runs inside a read-uncommitted transaction, so this read takes no shared locks
            // and may see rows that other work has not yet committed.
            var ts = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                // On failure the transaction is rolled back and the exception rethrown; the
                // finally block still runs after this.
                rolledBack = true;
                this.RollBackTransaction(ts);
                throw;
            }
            finally
            {
                // This runs on every exit, but commits only after a normal return, not after
                // the rollback above.
                if (!rolledBack) this.CommitTransaction(ts);
            }
        }

        /// <summary>
        /// Gets all.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException">Invalid Store Context
        /// </exception>
        public override IEnumerable<Entities.Endorsement> GetAll()
        {
            var unitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (unitOfWork != null)
            {
                // ToList runs the query here, so the entities that get tracking below are the same
                // objects the caller receives.
                var result = unitOfWork.Endorsements.Include(x => x.DocumentTypes).ToList();
                if (result != null)
                {
                    foreach (var item in result)
                    {
                        item.StartTracking();

                        // Tracking is started on each related document type as well, so changes
                        // made through the endorsement's collection are picked up too.
                        foreach (var documentType in item.DocumentTypes) documentType.StartTracking();

                    }
                }
                return result;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        /// <summary>
        /// Finds all entities that match in the specified filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        /// <exception cref="System.ArgumentNullException">filter</exception>
        /// <exception cref="System.InvalidOperationException">Invalid Store Context
        /// </exception>
        public override IEnumerable<Entities.Endorsement> ByFilter(Expression<Func<Entities.Endorsement, bool>> filter)
        {
            // Filter is checked before the unit of work, so a null filter gives
            // ArgumentNullException even when the context is invalid.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            var unitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            List<Entities.Endorsement> result = new List<Entities.Endorsement>();
            if (unitOfWork != null)
            {
                var resultUOW = unitOfWork.Endorsements.Include(x => x.DocumentTypes);
                if (resultUOW != null)
                {
                    // ToList runs the query here, so the entities that get tracking below are the
                    // same objects the caller receives; a filter that matches nothing returns an
                    // empty list.
                    result = resultUOW.Where(filter).ToList();
                    foreach (var item in result)
                    {
                        item.StartTracking();
                        foreach (var documentType in item.DocumentTypes) documentType.StartTracking();
                    }
                }
                return result;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }
    }
}
