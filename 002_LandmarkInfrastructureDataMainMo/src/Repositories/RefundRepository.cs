using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;
using Landmark.Infrastructure.Data.MainModule.Properties;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Repository for refund related queries
    /// </summary>
    public class RefundRepository : Repository<Refund>, IRefundRepository
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RefundRepository" /> class.
        /// </summary>
        /// <param name="unitOfWork">The unit of work.</param>
        /// <param name="traceManager">The trace manager.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "FENRIZA.Infrastructure.Data.Core.Repository.#ctor(FENRIZA.Infrastructure.Data.Core.UnitOfWork.IUnitOfWork,FENRIZA.Infrastructure.CrossCutting.Logging.ITraceManager)", Justification = "Constructor will validate")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "traceManager", Justification = "Constructor will validate")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "unitOfWork", Justification = "Constructor will validate")]
        public RefundRepository(
            IMainModuleUnitOfWork unitOfWork,
            ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        #region IRefundRepository

        /// <summary>
        /// Gets the refund by id.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>Returns the target refund or NULL if not found.</returns>
        public Refund ById(int id)
        {
            var activeContext = UnitOfWork as IMainModuleUnitOfWork;

            // The unit of work must be the main module context. Any other kind raises
            // InvalidOperationException below.
            if (activeContext != null)
            {
                // Get refund + order and refundapprovals by id
                var refund = activeContext
                    .Refunds
                    .Include(x => (object)x.Order) // include order
                    .Include(x => (object)x.RefundApprovals) // include refund approval
                    .SingleOrDefault(x => x.Id == id);

                // Start tracking refund, refundapprovals
                if (refund != null)
                {
                    refund.StartTracking();
                    // Approvals are tracked so that changes made to them are recorded along with
                    // the refund. The order is loaded but not tracked here.
                    foreach (var refundApproval in refund.RefundApprovals) refundApproval.StartTracking();
                }

                return refund;
            }

            // throw exception
            throw new InvalidOperationException(string.Format(
                CultureInfo.InvariantCulture,
                "Invalid Store Context",
                GetType().Name));
        }

        /// <summary>
        /// Gets the refund by id with no lock.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>Returns the target refund or NULL if not found.</returns>
        public Refund ByIdWithNoLock(int id)
        {
            // Read-uncommitted lets this read go ahead without waiting on locks held by other
            // writers, so the refund returned may show changes that are not yet committed.
            var ts = this.BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;

            try
            {
                // The transaction only sets the isolation level for the read. ById loads the
                // refund with its order and approvals and starts tracking them.
                return this.ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                this.RollBackTransaction(ts);
                throw;
            }
            finally
            {
                if (!rolledBack) this.CommitTransaction(ts);
            }
        }

        /// <summary>
        /// Gets all refunds.
        /// </summary>
        /// <returns>
        /// Returns all refunds.
        /// </returns>
        public override IEnumerable<Refund> GetAll()
        {
            // A list is returned, so the caller's enumeration does not query the database again.
            var activeContext = UnitOfWork as IMainModuleUnitOfWork;

            if (activeContext != null)
            {
                // Get refund + order and refundapprovals
                // including intermediate objects is different in EF 4
                var refunds = activeContext
                    .Refunds
                    .Include(x => (object)x.Order) // include order
                    .Include(x => (object)x.RefundApprovals).ToList(); // include refund approval

                if (refunds != null)
                {
                    // Start tracking refund, refundapprovals
                    foreach (var refund in refunds)
                    {
                        // Each refund is tracked together with its approvals, as in ById.
                        refund.StartTracking();
                        foreach (var refundApproval in refund.RefundApprovals) refundApproval.StartTracking();
                    }
                }

                return refunds;
            }

            // throw exception
            throw new InvalidOperationException(string.Format(
                CultureInfo.InvariantCulture,
                "Invalid Store Context",
                GetType().Name));
        }

        /// <summary>
        /// Gets the refund by filter.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns>
        /// Returns the target refunds that match the search criteria or an empty list if none are found.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">filter</exception>
        /// <exception cref="System.InvalidOperationException"></exception>
        public override IEnumerable<Refund> ByFilter(Expression<Func<Refund, bool>> filter)
        {
            // still need the filter to determine which refund(s) to actually start tracking
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);

            // The filter is applied to the database query, so only matching refunds are loaded and
            // tracked.
            var activeContext = UnitOfWork as IMainModuleUnitOfWork;

            // With nothing matching, an empty list comes back, not null.
            var refunds = new List<Refund>();

            if (activeContext != null)
            {
                // Get refund + order and refundapprovals
                // including intermediate objects is different in EF 4
                var searchableRefunds = activeContext
                    .Refunds
                    .Include(x => (object)x.Order) // include order
                    .Include(x => (object)x.RefundApprovals);

                if (searchableRefunds != null)
                { 
                    // Materialize list first
                    refunds = searchableRefunds.Where(filter).ToList();

                    // for each refund
                    foreach (var refund in refunds)
                    {
                        refund.StartTracking();
                        foreach (var refundApproval in refund.RefundApprovals) refundApproval.StartTracking();
                    }
                }

                return refunds;
            }

            // throw exception
            throw new InvalidOperationException(string.Format(
                CultureInfo.InvariantCulture,
                "Invalid Store Context",
                GetType().Name));
        }

        /// <summary>
        /// Gets the context if required.
        /// </summary>
        /// <value>
        /// The active context.
        /// </value>
        private IMainModuleUnitOfWork ActiveContext
        {
            // The unit of work is cast on every access, so each use sees the current value.
            get
            {
                return UnitOfWork as IMainModuleUnitOfWork;
            }
        }

        /// <summary>
        /// Gets the refunds that are pending export.
        /// </summary>
        /// <returns></returns>
        public List<Refund> GetRefundsPendingExport()
        {
            // Pending export means not yet exported and not voided. The newest refunds come first.
            if (ActiveContext != null)
            {
                // Get by search criteria
                var refunds = ActiveContext
                .Refunds
                .Include(x => x.Order) // include order
                .Include(x => x.RefundApprovals)
                .Include("RefundApprovals.RefundApprovalLevel") // include refund approvals
                .Where(x => x.ExportDate == null && x.VoidDate == null) // criteria
                .OrderByDescending(x => x.CreateDate) // order by
                .ToList(); // materialize the list

                // Check for receipts
                if (refunds != null)
                {
                    // Get related receipt
                    foreach (var refund in refunds.Where(x => x.ReceiptId.HasValue && x.ReceiptId.Value > 0).ToList())
                    {
                        // Receipt is not part of the include chain, so it is loaded with one query
                        // per refund. Only refunds with a positive receipt id are looked up. If no
                        // receipt is found, Receipt is set to null.
                        refund.Receipt = ActiveContext.Receipts.FirstOrDefault(x => x.Id == refund.ReceiptId);
                    }

                    // Tracking starts after all loading is done, so the receipt assignment above
                    // is not recorded as a change.
                    refunds.ForEach(x => x.StartTracking());
                    // Order is loaded by the include, and every refund here is expected to have
                    // one.
                    refunds.ForEach(x => x.Order.StartTracking());
                    refunds.ForEach(x => x.RefundApprovals.ToList().ForEach(y => y.StartTracking()));
                    // Each approval's level came from the RefundApprovals.RefundApprovalLevel
                    // include, so it is in memory and is tracked along with the approval.
                    refunds.ForEach(x => x.RefundApprovals.ToList().ForEach(y => y.RefundApprovalLevel.StartTracking()));
                }

                return refunds;
            }

            // throw exception
            throw new InvalidOperationException(string.Format(
                CultureInfo.InvariantCulture,
                "Invalid Store Context",
                GetType().Name));
        }

        /// <summary>
        /// Gets the refunds that are pending approval or denial.
        /// </summary>
        /// <returns></returns>
        public List<Refund> GetRefundsPendingApprovalOrDenial()
        {
            // The newest refunds come first, as in the other pending lists.
            if (ActiveContext != null)
            {
                // Get by search criteria
                var refunds = ActiveContext
                .Refunds
                .Include(x => x.Order) // include order
                .Include(x => x.RefundApprovals)
                .Include("RefundApprovals.RefundApprovalLevel") // include refund approvals
                .Where(x => x.VoidDate == null && (x.Approved.HasValue == false || (x.Approved.HasValue && x.Approved.Value == false)) && (x.Denied.HasValue == false || (x.Denied.HasValue && x.Denied.Value == false))) // criteria
                .OrderByDescending(x => x.CreateDate) // order by
                .ToList(); // materialize the list

                // Check for receipts
                if (refunds != null)
                {
                    // Get related receipt
                    foreach (var refund in refunds.Where(x => x.ReceiptId.HasValue && x.ReceiptId.Value > 0).ToList())
                    {
                        refund.Receipt = ActiveContext.Receipts.FirstOrDefault(x => x.Id == refund.ReceiptId);
                    }

                    refunds.ForEach(x => x.StartTracking());
                    refunds.ForEach(x => x.Order.StartTracking());
                    refunds.ForEach(x => x.RefundApprovals.ToList().ForEach(y => y.StartTracking()));
                    refunds.ForEach(x => x.RefundApprovals.ToList().ForEach(y => y.RefundApprovalLevel.StartTracking()));
                }

                return refunds;
            }

            // throw exception
            throw new InvalidOperationException(string.Format(
                CultureInfo.InvariantCulture,
                "Invalid Store Context",
                GetType().Name));
        }

        /// <summary>
        /// Gets the refunds that are pending check numbers.
        /// </summary>
        /// <returns></returns>
        public List<Refund> GetRefundsPendingCheckNumbers()
        {
            // Pending a check number means exported, not voided and with no check number yet.
            if (ActiveContext != null)
            {
                // Get by search criteria
                var refunds = ActiveContext
                .Refunds
                .Include(x => x.Order) // include order
                .Include(x => x.RefundApprovals)
                .Include("RefundApprovals.RefundApprovalLevel") // include refund approvals
                .Where(x => x.CheckNumber == null && x.ExportDate.HasValue && x.VoidDate == null) // criteria
                .OrderByDescending(x => x.CreateDate) // order by
                .ToList(); // materialize the list

                // Check for receipts
                if (refunds != null)
                {
                    // Get related receipt
                    foreach (var refund in refunds.Where(x => x.ReceiptId.HasValue && x.ReceiptId.Value > 0).ToList())
                    {
                        refund.Receipt = ActiveContext.Receipts.FirstOrDefault(x => x.Id == refund.ReceiptId);
                    }

                    refunds.ForEach(x => x.StartTracking());
                    refunds.ForEach(x => x.Order.StartTracking());
                    refunds.ForEach(x => x.RefundApprovals.ToList().ForEach(y => y.StartTracking()));
                    refunds.ForEach(x => x.RefundApprovals.ToList().ForEach(y => y.RefundApprovalLevel.StartTracking()));
                }

                return refunds;
            }

            // throw exception
            throw new InvalidOperationException(string.Format(
                CultureInfo.InvariantCulture,
                "Invalid Store Context",
                GetType().Name));
        }

        /// <summary>
        /// Gets the custom search refunds.
        /// </summary>
        /// <param name="filter">The filter.</param>
        /// <returns></returns>
        public List<Refund> GetCustomSearchRefunds(RefundSearchFilter filter)
        {
            // Each criterion left empty adds no condition, so an empty filter returns every
            // refund.
            if (ActiveContext != null)
            {
                // Stays null only until the query runs. ToList never returns null, so the list
                // returned may be empty but not null.
                List<Refund> refunds = null;

                // Initial query to reduce query time
                var query = ActiveContext
                            .Refunds
                            .Include(x => x.Order) // include order
                            .Include(x => x.RefundApprovals)
                            .Include("RefundApprovals.RefundApprovalLevel"); // include refund approvals

                // Check filter entries and add any to the lambda expression
                if (filter.CheckRequestId > 0)
                {
                    // Zero or a negative id means no filter on the check request.
                    query = query.Where(x => x.CheckRequestId == filter.CheckRequestId);
                }

                if (!string.IsNullOrEmpty(filter.CheckName))
                {
                    // Contains becomes a substring match, so part of a name is enough.
                    query = query.Where(x => x.CheckName.Contains(filter.CheckName));
                }

                // ApproveType holds one value, so at most one of these status filters applies. Any
                // other value adds no status filter.
                if (filter.ApproveType == ApproveType.Approved)
                {
                    query = query.Where(x => x.Approved.HasValue && x.Approved.Value == true);
                }

                if (filter.ApproveType == ApproveType.Denied)
                {
                    query = query.Where(x => x.Denied.HasValue && x.Denied.Value == true);
                }

                if (filter.ApproveType == ApproveType.Voided)
                {
                    query = query.Where(x => x.VoidDate.HasValue);
                }

                if (filter.ApproveType == ApproveType.Pending)
                {
                    // This is the same pending test as the pending approval list, but without the
                    // void check, so voided refunds that were never approved or denied still
                    // match.
                    query = query.Where(x => (x.Approved.HasValue == false || (x.Approved.HasValue && x.Approved.Value == false)) && (x.Denied.HasValue == false || (x.Denied.HasValue && x.Denied.Value == false)));
                }

                // "all" in any letter case, or an empty value, means no check type filter.
                if (!filter.CheckType.IsEmpty() && filter.CheckType.NullSafeTrimToLower() != "all")
                {
                    query = query.Where(x => x.CheckType == filter.CheckType);
                }

                if (filter.CreateDateStart.HasValue)
                {
                    // TruncateTime drops the time of day, so whole-day bounds work. A refund
                    // created at 14:30 on the end day still passes the end check, which compares
                    // against that day's midnight.
                    query = query.Where(x => DbFunctions.TruncateTime(x.CreateDate) >= filter.CreateDateStart);
                }

                if (filter.CreateDateEnd.HasValue)
                {
                    // Bounds are inclusive on both ends. Giving the same day as start and end
                    // returns that day's refunds.
                    query = query.Where(x => DbFunctions.TruncateTime(x.CreateDate) <= filter.CreateDateEnd);
                }

                if (filter.ExportDateStart.HasValue)
                {
                    // A refund with no export date drops out once either export bound is given.
                    query = query.Where(x => DbFunctions.TruncateTime(x.ExportDate) >= filter.ExportDateStart);
                }

                if (filter.ExportDateEnd.HasValue)
                {
                    query = query.Where(x => DbFunctions.TruncateTime(x.ExportDate) <= filter.ExportDateEnd);
                }

                if (filter.VoidDateStart.HasValue)
                {
                    // A refund with no void date drops out once either void bound is given.
                    query = query.Where(x => DbFunctions.TruncateTime(x.VoidDate) >= filter.VoidDateStart);
                }

                if (filter.VoidDateEnd.HasValue)
                {
                    query = query.Where(x => DbFunctions.TruncateTime(x.VoidDate) <= filter.VoidDateEnd);
                }

                if (filter.CheckAmount.HasValue)
                {
                    // The amount must match exactly, and refunds with no amount never match.
                    query = query.Where(x => x.RefundAmount.HasValue && x.RefundAmount.Value == filter.CheckAmount.Value);
                }

                if (filter.CheckNumber.HasValue)
                {
                    // Refunds with no check number never match once a check number is given.
                    query = query.Where(x => x.CheckNumber.HasValue && x.CheckNumber.Value == filter.CheckNumber.Value);
                }

                if (filter.ReceiptNumber.HasValue)
                {
                    // The receipt number is first turned into a receipt id by a subquery. When no
                    // receipt has that number the comparison has nothing to match, so no refund is
                    // returned rather than an error.
                    query = query.Where(x => x.ReceiptId == ActiveContext.Receipts.FirstOrDefault(y => y.ReceiptNumber == filter.ReceiptNumber.Value).Id);
                }

                if (!string.IsNullOrEmpty(filter.BatchNumber))
                {
                    // The batch number and the address fields below must match exactly, not as
                    // substrings.
                    query = query.Where(x => x.BatchNumber == filter.BatchNumber);
                }

                if (!string.IsNullOrEmpty(filter.Address1))
                {
                    query = query.Where(x => x.Address1 == filter.Address1);
                }

                if (!string.IsNullOrEmpty(filter.Address2))
                {
                    query = query.Where(x => x.Address2 == filter.Address2);
                }

                if (!string.IsNullOrEmpty(filter.City))
                {
                    query = query.Where(x => x.City == filter.City);
                }

                if (!string.IsNullOrEmpty(filter.State))
                {
                    query = query.Where(x => x.State == filter.State);
                }

                if (!string.IsNullOrEmpty(filter.Zip))
                {
                    query = query.Where(x => x.Zip == filter.Zip);
                }

                if (!string.IsNullOrEmpty(filter.ClerkFileNumber))
                {
                    // This matches when any document on the refund's order has the clerk file
                    // number.
                    query = query.Where(x => x.Order.Documents.Any(y => y.ClerkFileNumber == filter.ClerkFileNumber));
                }

                if (filter.OrderId.HasValue)
                {
                    // Filtering by both order and document returns only refunds that match both.
                    query = query.Where(x => x.OrderId == filter.OrderId);
                }

                if (filter.DocumentId.HasValue)
                {
                    query = query.Where(x => x.DocumentId == filter.DocumentId);
                }

                // Cast the query result to a list
                refunds = query.ToList();

                // Check for receipts
                if (refunds != null)
                {
                    // Get related receipt
                    foreach (var refund in refunds.Where(x => x.ReceiptId.HasValue && x.ReceiptId.Value > 0).ToList())
                    {
                        // As in the pending lists, each receipt is loaded by its own query, and
                        // the order of refunds is whatever the database returns.
                        refund.Receipt = ActiveContext.Receipts.FirstOrDefault(x => x.Id == refund.ReceiptId);
                    } 

                    // Tracking starts after all loading is done, so the receipt assignment is not
                    // recorded as a change.
                    refunds.ForEach(x => x.StartTracking());
                    refunds.ForEach(x => x.Order.StartTracking());
                    refunds.ForEach(x => x.RefundApprovals.ToList().ForEach(y => y.StartTracking()));
                    refunds.ForEach(x => x.RefundApprovals.ToList().ForEach(y => y.RefundApprovalLevel.StartTracking()));
                }

                return refunds;
            }
            
            // throw exception
            throw new InvalidOperationException(string.Format(
                CultureInfo.InvariantCulture,
                "Invalid Store Context",
                GetType().Name));
        }

        /// <summary>
        /// Gets all refund approval levels.
        /// </summary>
        /// <returns>Sorted list of refund approval levels.</returns>
        public List<RefundApprovalLevel> GetRefundApprovalLevels()
        {
            if (ActiveContext != null)
            {
                // Get refund approval levels
                return ActiveContext.RefundApprovalLevels
                    .OrderBy(x => x.ApprovalRank)
                    .ToList();
            }

            // throw exception
            throw new InvalidOperationException(string.Format(
                CultureInfo.InvariantCulture,
                "Invalid Store Context",
                GetType().Name));
        }

        #endregion
    }
}
