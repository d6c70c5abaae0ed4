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
    /// <seealso cref="FENRIZA.Infrastructure.Data.Core.Repository{BelmeTroDocumentType}" />
    /// <seealso cref="IBelmeTroDocumentTypeRepository" />
    public class BelmeTroDocumentTypeRepository : Repository<Entities.BelmeTroDocumentType>, Domain.MainModule.IBelmeTroDocumentTypeRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BelmeTroDocumentTypeRepository"/> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="traceManager">The trace manager.</param>
        public BelmeTroDocumentTypeRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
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
        public Entities.BelmeTroDocumentType ById(int id)
        {
            // The cast gives access to the BelmeTroDocumentTypes set; if the unit of work is some
            // other type, the exception below is thrown.
            var unitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (unitOfWork != null)
            {
                // DocumentType and Agent are loaded in the same query, but tracking is started
                // only on the mapping itself and not on either related entity.
                var result = unitOfWork.BelmeTroDocumentTypes.Include(x => x.DocumentType)
                    .Include(x => x.Agent)
                    .SingleOrDefault(x => x.Id == id);
                // A missing id gives null, which is returned without tracking; SingleOrDefault
                // throws if more than one row matches.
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
        public Entities.BelmeTroDocumentType ByIdWithNoLock(int id)
        {
            // The lookup runs under read uncommitted, so it does not wait on locks held by other
            // writers and may return uncommitted data.
            var ts = this.BeginTransaction(System.Transactions.IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                return this.ById(id);
            }
            catch (Exception)
            {
                // The rollback happens before the rethrow, and the commit in finally is then
                // skipped.
                rolledBack = true;
                this.RollBackTransaction(ts);
                throw;
            }
            finally
            {
                // Commits only on the success path.
                if (!rolledBack) this.CommitTransaction(ts);
            }
        }

        /// <summary>
        /// Gets all.
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.InvalidOperationException">Invalid Store Context
        /// </exception>
        public override IEnumerable<Entities.BelmeTroDocumentType> GetAll()
        {
            var unitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (unitOfWork != null)
            {
                // ToList materializes the results, so tracking is started on exactly the
                // instances that are returned.
                var result = unitOfWork.BelmeTroDocumentTypes.Include(x => x.DocumentType)
                    .Include(x => x.Agent).ToList();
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
        public override IEnumerable<Entities.BelmeTroDocumentType> ByFilter(Expression<Func<Entities.BelmeTroDocumentType, bool>> filter)
        {
            // A null filter is rejected before anything else is done.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            var unitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            List<Entities.BelmeTroDocumentType> result = new List<Entities.BelmeTroDocumentType>();
            if (unitOfWork != null)
            {
                var resultUOW = unitOfWork.BelmeTroDocumentTypes.Include(x => x.DocumentType)
                    .Include(x => x.Agent);
                if (resultUOW != null)
                {
                    // ToList materializes the results, so tracking is started on exactly the
                    // instances that are returned; if nothing matches, the list is empty.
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
