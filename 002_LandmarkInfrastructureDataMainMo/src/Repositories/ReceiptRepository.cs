/*
 * Reads receipts from the main-module unit of work, always eager-loading each receipt's payments,
 * GL lines and orders, and calls StartTracking on every returned receipt and its loaded children.
 * ById, GetAll and ByFilter return receipts or lists of them, while GetHeldReceipts and
 * GetReleasedReceipts select posted receipts by ACH hold status and wrap them in an ACHResponse.
 * ByIdWithNoLock reuses ById inside a read-uncommitted transaction taken from the base repository.
 * Every method needs the unit of work to be an IMainModuleUnitOfWork and throws
 * InvalidOperationException otherwise.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Repository for Receipts
    /// </summary>
    public class ReceiptRepository : Repository<Receipt>, IReceiptRepository
    {
        /// <summary>
        /// Constructor for the ReceiptRepository
        /// </summary>
        /// <param name="unitOfWork">The <see cref="IMainModuleUnitOfWork"/> instance that is managing the current context</param>
        /// <param name="traceManager">The <see cref="ITraceManager"/> instance being used for tracing/logging.</param>
        public ReceiptRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Gets a receipt using the unique id
        /// </summary>
        /// <param name="id">The unique id of the receipt.</param>
        public Receipt ById(int id)
        {
            // The cast exposes the Receipts set; with "as", a unit of work of another type gives
            // null rather than an exception.
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // The three Includes load the child collections with the receipt so the loops
                // below can reach them; SingleOrDefault gives null when no receipt has the id and
                // throws if more than one does.
                var receipt = context.Receipts.Include(x => x.ReceiptPayments).Include(x => x.ReceiptGLs).Include(x => x.ReceiptOrders).SingleOrDefault(x => x.Id == id);
                if (receipt != null)
                {
                    // The receipt and each of its children get their own StartTracking call, since
                    // tracking the parent alone does not reach the loops below.
                    receipt.StartTracking();
                    foreach (var item in receipt.ReceiptPayments)
                    {
                        item.StartTracking();
                    }
                    foreach (var item in receipt.ReceiptGLs)
                    {
                        item.StartTracking();
                    }
                    foreach (var item in receipt.ReceiptOrders)
                    {
                        item.StartTracking();
                    }
                }

                // Null here means no receipt matched, and callers must handle it.
                return receipt;
            }

            // Reached only when the unit of work is not an IMainModuleUnitOfWork.
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Gets a receipt using the unique id without taking locks
        /// </summary>
        /// <param name="id">The unique id of the receipt.</param>
        public Receipt ByIdWithNoLock(int id)
        {
            // Read-uncommitted lets the read in ById see uncommitted rows instead of waiting on
            // other transactions' locks.
            var tsc = BeginTransaction(IsolationLevel.ReadUncommitted);
            // Records whether the catch ran, so the finally block never commits a transaction that
            // was rolled back.
            var rolledBack = false;
            try
            {
                // The result is computed first and the finally block then commits, so the caller
                // receives the receipt, or null, only after the commit.
                return this.ById(id);
            }
            catch (Exception)
            {
                // Set before RollBackTransaction so that, even if the rollback itself throws, the
                // finally block still skips the commit.
                rolledBack = true;
                RollBackTransaction(tsc);
                // A bare throw keeps the original stack trace from ById.
                throw;
            }
            finally
            {
                // Runs on both the normal return and the exception path, which is why the flag is
                // needed.
                if (!rolledBack) CommitTransaction(tsc);
            }
        }

        /// <summary>
        /// Gets all of the items of the specified item type in the repository
        /// </summary>
        /// <returns>All Receipts from the repository</returns>
        public override IEnumerable<Receipt> GetAll()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // This builds the query and reads it once into a list.
                var receipts = context.Receipts.Include(x => x.ReceiptPayments)
                    .Include(x => x.ReceiptGLs)
                    .Include(x => x.ReceiptOrders).ToList();


                if (receipts != null)
                {
                    // With no receipts the loop does nothing and an empty list is returned.
                    foreach (var item in receipts)
                    {
                        item.StartTracking();
                        foreach (var items in item.ReceiptPayments)
                        {
                            items.StartTracking();
                        }
                        foreach (var items in item.ReceiptGLs)
                        {
                            items.StartTracking();
                        }
                        foreach (var items in item.ReceiptOrders)
                        {
                            items.StartTracking();
                        }
                    }
                }
                // A list is returned, so the caller's enumeration does not query the database again.
                return receipts;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        /// <summary>
        /// Gets a list of entities using a filter to find them
        /// </summary>
        /// <param name="filter">The <see cref="System.Linq.Expressions.Expression"/> used to locate entities.</param>
        public override IEnumerable<Receipt> ByFilter(System.Linq.Expressions.Expression<System.Func<Receipt, bool>> filter)
        {
            // Checked before the context, so a null filter raises ArgumentNullException even when
            // the unit of work has the wrong type.
            if (filter == null)
            {
                throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            }

            var context = UnitOfWork as IMainModuleUnitOfWork;
            // Starts empty so a filter that matches nothing returns an empty list, not null.
            var receipts = new List<Receipt>();
            if (context != null)
            {
                var receipt = context.Receipts.Include(x => x.ReceiptPayments)
                    .Include(x => x.ReceiptGLs)
                    .Include(x => x.ReceiptOrders);
                if (receipt != null)
                {
                    // The filter is applied after the Includes, so matching receipts still carry
                    // their payments, GL lines and orders; ToList runs the query once.
                    receipts = receipt.Where(filter).ToList();
                    foreach (var item in receipts)
                    {
                        item.StartTracking();
                        foreach (var items in item.ReceiptPayments)
                        {
                            items.StartTracking();
                        }
                        foreach (var items in item.ReceiptGLs)
                        {
                            items.StartTracking();
                        }
                        foreach (var items in item.ReceiptOrders)
                        {
                            items.StartTracking();
                        }
                    }
                }
                return receipts;
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
        }

        public ACHResponse GetHeldReceipts()
        {
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // Held receipts are posted ones whose ACHHoldStatus is 1; the query runs once at
                // ToList.
                var receipts = context.Receipts.Include(x => x.ReceiptPayments)
                    .Include(x => x.ReceiptGLs)
                    .Include(x => x.ReceiptOrders)
                    .Where(x => x.ACHHoldStatus == 1 && x.Status == "POSTED").ToList();

                if (receipts != null)
                {
                    receipts.ForEach(x =>
                    {
                        x.StartTracking();
                        // Each child collection is copied to a list so List.ForEach can call
                        // StartTracking on every payment, GL line and order.
                        x.ReceiptPayments.ToList().ForEach(y => y.StartTracking());
                        x.ReceiptGLs.ToList().ForEach(y => y.StartTracking());
                        x.ReceiptOrders.ToList().ForEach(y => y.StartTracking());
                    });
                }
                // An empty result still yields a response, with an empty Receipts list.
                return new ACHResponse() { Receipts = receipts };
            }

            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));

        }

        public ACHResponse GetReleasedReceipts()
        {
            // DateTime.Now is local time and keeps the time of day, so the cutoff is exactly 90
            // days before this moment; a receipt cashiered 90 days ago, earlier in the day than
            // now, falls outside it.
            var date = DateTime.Now.AddDays(-90);
            var context = UnitOfWork as IMainModuleUnitOfWork;
            if (context != null)
            {
                // Released receipts are posted ones with ACHHoldStatus 2 and a cashier date on or
                // after the cutoff; receipts with no cashier date are left out. This only builds
                // the query, which runs when ToList is called.
                var receipts = context.Receipts.Include(x => x.ReceiptPayments)
                    .Include(x => x.ReceiptGLs)
                    .Include(x => x.ReceiptOrders)
                    .Where(x => x.ACHHoldStatus == 2 && x.Status == "POSTED" && x.CashierDate.HasValue && x.CashierDate.Value >= date);

                if (receipts != null)
                {
                    // Tracking is started in four passes: the receipts first, then their payments,
                    // GL lines and orders.
                    receipts.ToList().ForEach(x => x.StartTracking());
                    receipts.ToList().ForEach(x => x.ReceiptPayments.ToList().ForEach(y => y.StartTracking()));
                    receipts.ToList().ForEach(x => x.ReceiptGLs.ToList().ForEach(y => y.StartTracking()));
                    receipts.ToList().ForEach(x => x.ReceiptOrders.ToList().ForEach(y => y.StartTracking()));
                }

                return new ACHResponse { Receipts = receipts.ToList() };
            }
            throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", this.GetType().Name));
        }


    }
}
