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
    /// <seealso cref="FENRIZA.Infrastructure.Data.Core.Repository{BelmeTroParticipant}" />
    /// <seealso cref="IBelmeTroParticipantRepository" />
    public class BelmeTroParticipantRepository : Repository<Entities.BelmeTroParticipant>, Domain.MainModule.IBelmeTroParticipantRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BelmeTroParticipantRepository"/> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="traceManager">The trace manager.</param>
        public BelmeTroParticipantRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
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
        public Entities.BelmeTroParticipant ById(int id)
        {
            // The unit of work is cast to reach BelmeTroParticipants; with any other implementation
            // the method throws.
            var unitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (unitOfWork != null)
            {
                // BelmeTro and Order are eager-loaded with the participant; only the participant
                // itself has tracking started.
                var result = unitOfWork.BelmeTroParticipants.Include(x => x.BelmeTro)
                    .Include(x => x.Order)
                    .SingleOrDefault(x => x.Id == id);
                // When the id is not found the result is null and is returned untouched; duplicate
                // ids make SingleOrDefault throw.
                if (result != null)
                {
                    result.StartTracking();

                }
                return result;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        /// <summary>
        /// By the identifier with no lock.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns></returns>
        public Entities.BelmeTroParticipant ByIdWithNoLock(int id)
        {
            // Read uncommitted lets this lookup skip shared locks, at the cost of possibly reading
            // uncommitted participant rows.
            var ts = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                // The exception propagates after the rollback; the finally block then skips the
                // commit.
                rolledBack = true;
                this.RollBackTransaction(ts);
                throw;
            }
            finally
            {
                // Commits only when ById returned.
                if (!rolledBack) this.CommitTransaction(ts);
            }
        }

        /// <summary>
        /// Gets all.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException">Invalid Store Context
        /// </exception>
        public override IEnumerable<Entities.BelmeTroParticipant> GetAll()
        {
            var unitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (unitOfWork != null)
            {
                // ToList runs the query once, so the caller gets the same instances that start
                // tracking here.
                var result = unitOfWork.BelmeTroParticipants.Include(x => x.BelmeTro)
                    .Include(x => x.Order).ToList();
                if (result != null)
                {
                    foreach (var item in result)
                    {
                        item.StartTracking();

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
        public override IEnumerable<Entities.BelmeTroParticipant> ByFilter(Expression<Func<Entities.BelmeTroParticipant, bool>> filter)
        {
            // The filter is validated first, before the context is checked.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            var unitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            List<Entities.BelmeTroParticipant> result = new List<Entities.BelmeTroParticipant>();
            if (unitOfWork != null)
            {
                var resultUOW = unitOfWork.BelmeTroParticipants.Include(x => x.BelmeTro)
                    .Include(x => x.Order);
                if (resultUOW != null)
                {
                    // Materializing with ToList keeps the tracked instances and the returned ones
                    // the same; an empty match gives an empty list.
                    result = resultUOW.Where(filter).ToList();
                    foreach (var item in result)
                    {
                        item.StartTracking();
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
