using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using Landmark.Infrastructure.Data.MainModule.Properties;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// <see cref="IRefundApprovalLevelRepository"/> implementation
    /// </summary>
    public class RefundApprovalLevelRepository : Repository<RefundApprovalLevel>, IRefundApprovalLevelRepository
    {


        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="unitOfWork"></param>
        /// <param name="traceManager"></param>
		public RefundApprovalLevelRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
		{
			
		}

        /// <summary>
        /// Gets a RefundApprovalLevel by the key.
        /// </summary>
        /// <param name="id">The key value</param>
        /// <returns>
        /// A RefundApprovalLevel entity.
        /// </returns>
		public RefundApprovalLevel ById(int id)
        {
			// The context must be the main module unit of work; otherwise the method throws
			// InvalidOperationException.
			var context = this.UnitOfWork as IMainModuleUnitOfWork;
			if(context != null)
				{
					// RefundApprovals are eager loaded with the level. SingleOrDefault yields null
					// for an unknown id and throws if the id matches more than one row.
					var refundApprovalLevel = context.RefundApprovalLevels.Include(x => x.RefundApprovals).SingleOrDefault(x => x.Id == id);
					if(refundApprovalLevel != null)
					{
						// Tracking starts on the level and on every approval under it.
						refundApprovalLevel.StartTracking();
												foreach (var item in refundApprovalLevel.RefundApprovals)
						{
							item.StartTracking();
						}
													}
					return refundApprovalLevel;
				}
				else
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
				}
        }

        /// <summary>
        /// Gets a RefundApprovalLevel assuming a ReadUnCommitted transaction scope to the key.
        /// </summary>
        /// <param name="id">The key value</param>
        /// <returns>
        /// A RefundApprovalLevel entity.
        /// </returns>
		public RefundApprovalLevel ByIdWithNoLock(int id)
        {
			// The lookup runs under ReadUncommitted, so uncommitted rows from other transactions
			// are visible.
			var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
			var rolledBack = false;
            try
            {
                // This delegates to ById, so the includes, tracking and null result are the same.
                return ById(id);
            }
            catch (Exception)
            {
                // The transaction is rolled back on error, and the exception is rethrown without
                // losing its stack.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // This finally block commits only when the lookup succeeded.
                if (!rolledBack) CommitTransaction(transaction);
            }
		}


        /// <summary>
        /// Finds all entities.
        /// </summary>
        /// <returns>
        /// All RefundApprovalLevel entities in the repository.
        /// </returns>
		public override IEnumerable<RefundApprovalLevel> GetAll()
		{
			var context = this.UnitOfWork as IMainModuleUnitOfWork;
			if(context != null)
				{
					// A list is returned, so the caller's enumeration does not query the database again.
					var refundApprovalLevels = context.RefundApprovalLevels.Include(x => x.RefundApprovals).ToList();
					if(refundApprovalLevels != null)
					{
											// This pass starts tracking on
											// each level and its approvals.
											foreach(var refundApprovalLevel in refundApprovalLevels)
						{
							refundApprovalLevel.StartTracking();
												foreach (var item in refundApprovalLevel.RefundApprovals)
						{
							item.StartTracking();
						}
													}
					}
					return refundApprovalLevels;
				}
				else
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
				}
		}

        /// <summary>
        /// Gets a RefundApprovalLevel enumerable by a filter predicate.
        /// </summary>
        /// <param name="filter">The filter predicate</param>
        /// <returns>
        /// A RefundApprovalLevel entity enumerable.
        /// </returns>
		public override IEnumerable<RefundApprovalLevel> ByFilter(Expression<Func<RefundApprovalLevel, bool>> filter)
        {
			// A null filter is refused before any query is built.
			if(filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
			
			var context = this.UnitOfWork as IMainModuleUnitOfWork;
			List<RefundApprovalLevel> refundApprovalLevels = new List<RefundApprovalLevel>();
				if(context != null)
				{
					var query = context.RefundApprovalLevels.Include(x => x.RefundApprovals);
					if(query != null)
						{
							// The filter is combined with the RefundApprovals include and run once
							// by ToList; it must be translatable by the provider.
							refundApprovalLevels = query.Where(filter).ToList();
							// The list keeps the objects tracked here. No matches gives an empty
							// list, not null.
							foreach(var refundApprovalLevel in refundApprovalLevels)
							{
								refundApprovalLevel.StartTracking();
								foreach (var item in refundApprovalLevel.RefundApprovals)
						{
							item.StartTracking();
						}
													}
						}
					return refundApprovalLevels;
				}
				else
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
			}
		}
    }
}
