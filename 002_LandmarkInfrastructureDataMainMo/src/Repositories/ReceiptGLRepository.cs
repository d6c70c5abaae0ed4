/*
 * Reads ReceiptGL entities from the main-module unit of work and calls StartTracking on every
 * entity it returns. It reads by id, reads all rows, or applies a caller-supplied filter
 * expression. Each read casts the inherited UnitOfWork to IMainModuleUnitOfWork and throws
 * InvalidOperationException if that cast fails. ByIdWithNoLock wraps ById in a read-uncommitted
 * transaction scope from the base repository. It commits after a successful lookup and rolls back
 * when the lookup throws.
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
    /// The base Repository&lt;ReceiptGL&gt; supplies UnitOfWork and the transaction helpers; the
    /// constructor adds no state of its own.
    /// </summary>
    public class ReceiptGLRepository : Repository<ReceiptGL>, IReceiptGLRepository
    {
        public ReceiptGLRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        public ReceiptGL ById(int id)
        {
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUnitOfWork != null)
            {
                // If no row matches, SingleOrDefault returns null and the tracking call is
                // skipped. If more than one row carries the id, SingleOrDefault throws, so id
                // uniqueness is assumed.
                ReceiptGL receiptGL = mainModuleUnitOfWork.ReceiptGLs.SingleOrDefault(x => x.Id == id);
                if (receiptGL != null)
                {
                    receiptGL.StartTracking();
                }

                return receiptGL;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public ReceiptGL ByIdWithNoLock(int id)
        { 
            // The scope is opened before ById so the id lookup runs under read-uncommitted
            // isolation; it must end in exactly one commit or one rollback.
            TransactionScope transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            // Set only in the catch block, so the finally block knows whether a rollback has
            // already taken place.
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(transaction);
                // Rethrows with throw; so the caller sees the original failure from ById rather
                // than one raised here.
                throw;
            }
            finally
            {
                // On the success path the commit runs after ById returns, and the result reaches
                // the caller only after that.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        /// <summary>
        /// Tracking is started on each ledger line in the loaded list, and that list is returned.
        /// </summary>
        public override IEnumerable<ReceiptGL> GetAll()
        {
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUnitOfWork != null)
            {
                // ToList loads every row in one query; with an empty table the loop does nothing
                // and an empty list is returned.
                IEnumerable<ReceiptGL> receiptGLs = mainModuleUnitOfWork.ReceiptGLs.ToList();
                if (receiptGLs != null)
                {
                    foreach (var receiptGL in receiptGLs)
                    {
                        receiptGL.StartTracking();
                    }
                }
                return receiptGLs;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public override IEnumerable<ReceiptGL> ByFilter(Expression<Func<ReceiptGL, bool>> filter)
        {
            // A null filter is rejected before the unit of work is touched, so the store is never
            // queried with no predicate.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            List<ReceiptGL> receiptGLs = new List<ReceiptGL>();
            if (mainModuleUnitOfWork != null)
            {
                IQueryable<ReceiptGL> receiptGLsEn = mainModuleUnitOfWork.ReceiptGLs;
                if (receiptGLsEn != null)
                {
                    // The expression stays on the IQueryable until ToList executes it, so the
                    // filtering happens in the query. For example, a filter on Id == 3 yields a
                    // one-element list if that row exists and an empty list otherwise; each entry
                    // is tracked before return.
                    receiptGLs = receiptGLsEn.Where(filter).ToList();
                    foreach (var receiptGL in receiptGLs)
                    {
                        receiptGL.StartTracking();
                    }
                }
                return receiptGLs;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }       
    }
}
