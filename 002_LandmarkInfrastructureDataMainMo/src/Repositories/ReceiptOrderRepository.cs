/*
 * Serves ReceiptOrder entities from the main-module unit of work and starts tracking on each one
 * before handing it out. Lookups are by id, over the whole set, or through a caller's filter
 * expression. All three cast the inherited UnitOfWork to IMainModuleUnitOfWork first and throw
 * InvalidOperationException when the result is null. ByIdWithNoLock runs ById in a
 * read-uncommitted transaction scope from the base repository, committing after success and
 * rolling back after a failure.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using Landmark.Infrastructure.Data.MainModule.Properties;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Builds on Repository&lt;ReceiptOrder&gt;, which holds UnitOfWork and the transaction methods
    /// that ByIdWithNoLock relies on.
    /// </summary>
    public class ReceiptOrderRepository : Repository<ReceiptOrder>, IReceiptOrderRepository
    {
        public ReceiptOrderRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        public ReceiptOrder ById(int id)
        {
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUnitOfWork != null)
            {
                // Gives null for a missing id, and null is returned untracked. SingleOrDefault
                // throws if two orders share the id.
                ReceiptOrder receiptOrder = mainModuleUnitOfWork.ReceiptOrders.SingleOrDefault(x => x.Id == id);
                if (receiptOrder != null)
                {
                    receiptOrder.StartTracking();
                }

                return receiptOrder;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public ReceiptOrder ByIdWithNoLock(int id)
        { 
            // Any exception from ById ends in a rollback, and otherwise the scope is committed.
            TransactionScope transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            // Without this flag the finally block would try to commit a transaction already rolled
            // back in the catch block.
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(transaction);
                // A bare throw keeps the original exception and stack trace after
                // RollBackTransaction has run.
                throw;
            }
            finally
            {
                // The finally block also runs on the return path, so a successful read is
                // committed before the order is handed back.
                if (!rolledBack)
                {
                    CommitTransaction(transaction);
                }
            }
        }

        /// <summary>
        /// Marks every order in the loaded list for tracking and returns that list.
        /// </summary>
        public override IEnumerable<ReceiptOrder> GetAll()
        {
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUnitOfWork != null)
            {
                // ToList materializes all orders at once, so tracking is started on the in-memory
                // objects that are returned.
                IEnumerable<ReceiptOrder> receiptOrders = mainModuleUnitOfWork.ReceiptOrders.ToList();
                if (receiptOrders != null)
                {
                    foreach (var receiptOrder in receiptOrders)
                    {
                        receiptOrder.StartTracking();
                    }
                }
                return receiptOrders;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public override IEnumerable<ReceiptOrder> ByFilter(Expression<Func<ReceiptOrder, bool>> filter)
        {
            // The null check runs before anything else, so a missing predicate fails with
            // ArgumentNullException, not a query error.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            List<ReceiptOrder> receiptOrders = new List<ReceiptOrder>();
            if (mainModuleUnitOfWork != null)
            {
                IQueryable<ReceiptOrder> receiptOrdersEn = mainModuleUnitOfWork.ReceiptOrders;
                if (receiptOrdersEn != null)
                {
                    // The expression is composed into the IQueryable and executed by ToList. For
                    // example, with orders 1, 2 and 3 and a filter x => x.Id != 2, the list holds
                    // orders 1 and 3, each tracked; no match gives an empty list.
                    receiptOrders = receiptOrdersEn.Where(filter).ToList();
                    foreach (var receiptOrder in receiptOrders)
                    {
                        receiptOrder.StartTracking();
                    }
                }
                return receiptOrders;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }       
    }
}
