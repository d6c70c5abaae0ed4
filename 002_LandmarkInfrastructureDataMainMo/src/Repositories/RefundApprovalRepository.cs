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
    /// <see cref="IRefundApprovalRepository"/> implementation
    /// </summary>
    public class RefundApprovalRepository : Repository<RefundApproval>, IRefundApprovalRepository
    {


        /// <summary>
        /// Public constructor.
        /// </summary>
        /// <param name="unitOfWork"></param>
        /// <param name="traceManager"></param>
		public RefundApprovalRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
		{
			
		}

        /// <summary>
        /// Gets a RefundApproval by the key.
        /// </summary>
        /// <param name="id">The key value</param>
        /// <returns>
        /// A RefundApproval entity.
        /// </returns>
		public RefundApproval ById(int id)
        {
			// Only the main module unit of work exposes RefundApprovals; any other unit of work
			// leads to the exception below.
			var context = this.UnitOfWork as IMainModuleUnitOfWork;
			if(context != null)
				{
									// Refund and RefundApprovalLevel are loaded with the approval.
									// SingleOrDefault returns null for no match and throws on
									// duplicate ids.
									var refundApproval = context.RefundApprovals.Include(x => x.Refund).Include(x => x.RefundApprovalLevel).SingleOrDefault(x => x.Id == id);
					if(refundApproval != null)
					{
						// Only the approval itself starts tracking; the loaded Refund and
						// RefundApprovalLevel are not tracked here.
						refundApproval.StartTracking();
																	}
					return refundApproval;
				}
				else
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
				}
        }

        /// <summary>
        /// Gets a RefundApproval assuming a ReadUnCommitted transaction scope to the key.
        /// </summary>
        /// <param name="id">The key value</param>
        /// <returns>
        /// A RefundApproval entity.
        /// </returns>
		public RefundApproval ByIdWithNoLock(int id)
        {
			// ReadUncommitted allows this read to see data that other transactions have not yet
			// committed.
			var transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
			var rolledBack = false;
            try
            {
                // This uses ById, so the includes and the null result for a missing id are the
                // same.
                return ById(id);
            }
            catch (Exception)
            {
                // The transaction is rolled back on error, and the exception is rethrown as is.
                rolledBack = true;
                RollBackTransaction(transaction);
                throw;
            }
            finally
            {
                // The finally block runs on every exit, after the catch block when there was an
                // error, and commits only when there was none.
                if (!rolledBack) CommitTransaction(transaction);
            }
		}


        /// <summary>
        /// Finds all entities.
        /// </summary>
        /// <returns>
        /// All RefundApproval entities in the repository.
        /// </returns>
		public override IEnumerable<RefundApproval> GetAll()
		{
			var context = this.UnitOfWork as IMainModuleUnitOfWork;
			if(context != null)
				{
									// A list is handed back, so a caller's
									// enumeration does not hit the store again.
									var refundApprovals = context.RefundApprovals.Include(x => x.Refund).Include(x => x.RefundApprovalLevel).ToList();
					if(refundApprovals != null)
					{
											// Tracking is started here on each approval; the
											// related Refund and level are not tracked.
											foreach(var refundApproval in refundApprovals)
						{
							refundApproval.StartTracking();
																	}
					}
					return refundApprovals;
				}
				else
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
				}
		}

        /// <summary>
        /// Gets a RefundApproval enumerable by a filter predicate.
        /// </summary>
        /// <param name="filter">The filter predicate</param>
        /// <returns>
        /// A RefundApproval entity enumerable.
        /// </returns>
		public override IEnumerable<RefundApproval> ByFilter(Expression<Func<RefundApproval, bool>> filter)
        {
			// A null filter throws ArgumentNullException before the context is used.
			if(filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
			
			var context = this.UnitOfWork as IMainModuleUnitOfWork;
			List<RefundApproval> refundApprovals = new List<RefundApproval>();
				if(context != null)
				{
									var query = context.RefundApprovals.Include(x => x.Refund).Include(x => x.RefundApprovalLevel);
					if(query != null)
						{
							// ToList runs the filtered query once with both references included;
							// the filter must be translatable by the provider.
							refundApprovals = query.Where(filter).ToList();
							// The returned list keeps the approvals tracked here. It is empty, not
							// null, when nothing matches.
							foreach(var refundApproval in refundApprovals)
							{
								refundApproval.StartTracking();
																	}
						}
					return refundApprovals;
				}
				else
				{
					throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
			}
		}
    }
}
