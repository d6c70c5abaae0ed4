/*
 * Reads ReceiptPayment entities from the main-module unit of work together with their
 * ReceiptPaymentImages, requested through Include. StartTracking is called on each returned
 * payment and then on every image in its collection. Reads go by id, over all payments, or through
 * a caller's filter expression. Each read casts the inherited UnitOfWork to IMainModuleUnitOfWork
 * and throws InvalidOperationException when that gives null. ByIdWithNoLock wraps ById in a
 * read-uncommitted transaction scope from the base repository, committing after success and
 * rolling back when ById throws.
 */
using System;
using System.Collections.Generic;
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
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// Uses UnitOfWork and the transaction helpers inherited from Repository&lt;ReceiptPayment&gt;;
    /// the constructor only forwards to the base.
    /// </summary>
    public class ReceiptPaymentRepository : Repository<ReceiptPayment>, IReceiptPaymentRepository
    {
        public ReceiptPaymentRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        public ReceiptPayment ById(int id)
        {
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUnitOfWork != null)
            {
                // The images are requested with Include before SingleOrDefault picks the one
                // payment with this id. The result is null if none matches, and SingleOrDefault
                // throws if several match.
                ReceiptPayment receiptPayment = mainModuleUnitOfWork.ReceiptPayments.Include(x => x.ReceiptPaymentImages)
                    .SingleOrDefault(x => x.Id == id);
                if (receiptPayment != null)
                {
                    receiptPayment.StartTracking();
                    // Tracking goes one level down: a payment holding three images leads to four
                    // StartTracking calls in total. The images' own relations are not touched.
                    foreach (var receiptPaymentImage in receiptPayment.ReceiptPaymentImages)
                        receiptPaymentImage.StartTracking();
                }

                return receiptPayment;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public ReceiptPayment ByIdWithNoLock(int id)
        { 
            // The nested image walk inside ById also happens under this read-uncommitted scope.
            TransactionScope transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            // Stays false unless the catch block rolls back, and only then is the commit in the
            // finally block skipped.
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(transaction);
                // Rethrows the original exception once the scope has been rolled back.
                throw;
            }
            finally
            {
                // Commits only on the success path, after ById has produced the payment and its
                // tracked images.
                if (!rolledBack) CommitTransaction(transaction);
            }
        }

        public override IEnumerable<ReceiptPayment> GetAll()
        {
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUnitOfWork != null)
            {
                // One ToList loads all payments with their image collections. The loop below
                // tracks each payment and then its images, so two payments with two images each
                // give six tracking calls.
                IEnumerable<ReceiptPayment> receiptPayments = mainModuleUnitOfWork.ReceiptPayments.Include(x => x.ReceiptPaymentImages).ToList();
                if (receiptPayments != null)
                {
                    foreach (var receiptPayment in receiptPayments)
                    {
                        receiptPayment.StartTracking();
                        // Each payment's own collection is walked, so every image reached through
                        // a payment is tracked.
                        foreach (var receiptPaymentImage in receiptPayment.ReceiptPaymentImages)
                            receiptPaymentImage.StartTracking();
                    }
                }
                return receiptPayments;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public override IEnumerable<ReceiptPayment> ByFilter(Expression<Func<ReceiptPayment, bool>> filter)
        {
            // Rejects a null predicate before the unit of work is used.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            List<ReceiptPayment> receiptPayments = new List<ReceiptPayment>();
            if (mainModuleUnitOfWork != null)
            {
                // Include is set on the base query so the caller's Where is composed after it, and
                // filtered payments still come back with their images.
                IQueryable<ReceiptPayment> receiptPaymentsEn = mainModuleUnitOfWork.ReceiptPayments.Include(x => x.ReceiptPaymentImages);
                if (receiptPaymentsEn != null)
                {
                    // ToList executes the composed query. For example, a filter x => x.Id == 9
                    // returns payment 9 and its images, all tracked, or an empty list when that
                    // payment does not exist.
                    receiptPayments = receiptPaymentsEn.Where(filter).ToList();
                    foreach (var receiptPayment in receiptPayments)
                    {
                        receiptPayment.StartTracking();
                        foreach (var receiptPaymentImage in receiptPayment.ReceiptPaymentImages)
                            receiptPaymentImage.StartTracking();
                    }
                }
                return receiptPayments;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }       
    }
}
