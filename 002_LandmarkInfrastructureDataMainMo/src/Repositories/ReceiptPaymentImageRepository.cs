/*
 * Reads ReceiptPaymentImage entities from the main-module unit of work, always asking for each
 * image's ReceiptPayment through Include. Tracking is started on each image returned. Reads go by
 * id, over all images, or through a caller's filter. Each read casts the inherited UnitOfWork to
 * IMainModuleUnitOfWork and throws InvalidOperationException when that fails. ByIdWithNoLock runs
 * ById in a read-uncommitted transaction scope from the base repository, committing on success and
 * rolling back on failure. In every read, StartTracking is called on the images only, never on the
 * payment each image points to.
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
    /// Derives from Repository&lt;ReceiptPaymentImage&gt; for UnitOfWork and the transaction
    /// helpers; the constructor just forwards to the base.
    /// </summary>
    public class ReceiptPaymentImageRepository : Repository<ReceiptPaymentImage>, IReceiptPaymentImageRepository
    {
        public ReceiptPaymentImageRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager)
            : base(unitOfWork, traceManager)
        {
        }

        public ReceiptPaymentImage ById(int id)
        {
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUnitOfWork != null)
            {
                // Include is applied before SingleOrDefault, so the id lookup runs on the query
                // that names the ReceiptPayment relation. A missing id gives null, and a
                // duplicated id makes SingleOrDefault throw.
                ReceiptPaymentImage receiptPaymentImage = mainModuleUnitOfWork.ReceiptPaymentImages.Include(x=>x.ReceiptPayment)
                    .SingleOrDefault(x => x.Id == id);
                if (receiptPaymentImage != null)
                {
                    // Only the image is tracked here; no tracking call is made on its
                    // ReceiptPayment.
                    receiptPaymentImage.StartTracking();
                }

                return receiptPaymentImage;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public ReceiptPaymentImage ByIdWithNoLock(int id)
        { 
            // ById, including its Include, runs inside this read-uncommitted scope.
            TransactionScope transaction = BeginTransaction(IsolationLevel.ReadUncommitted);
            // This flag lets the finally block tell a rolled-back scope from one still waiting to
            // commit.
            bool rolledBack = false;
            try
            {
                return ById(id);
            }
            catch (Exception)
            {
                rolledBack = true;
                RollBackTransaction(transaction);
                // After the rollback, throw; hands the caller the original exception unchanged.
                throw;
            }
            finally
            {
                // Runs after the lookup returns normally, so the commit happens before the image
                // leaves this method.
                if (!rolledBack)
                {
                    CommitTransaction(transaction);
                }
            }
        }

        public override IEnumerable<ReceiptPaymentImage> GetAll()
        {
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            if (mainModuleUnitOfWork != null)
            {
                // Every image is loaded with ReceiptPayment named by Include in one ToList call,
                // and then each image is tracked in turn.
                IEnumerable<ReceiptPaymentImage> receiptPaymentImages = mainModuleUnitOfWork.ReceiptPaymentImages.Include(x => x.ReceiptPayment).ToList();
                if (receiptPaymentImages != null)
                {
                    foreach (var receiptPaymentImage in receiptPaymentImages)
                    {
                        receiptPaymentImage.StartTracking();
                    }
                }
                return receiptPaymentImages;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }

        public override IEnumerable<ReceiptPaymentImage> ByFilter(Expression<Func<ReceiptPaymentImage, bool>> filter)
        {
            // The filter must be non-null; the check precedes any use of the unit of work.
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            var mainModuleUnitOfWork = UnitOfWork as IMainModuleUnitOfWork;
            List<ReceiptPaymentImage> receiptPaymentImages = new List<ReceiptPaymentImage>();
            if (mainModuleUnitOfWork != null)
            {
                // Include is set on the source query first, so the caller's Where below is
                // composed on top of it and every filtered image also carries the ReceiptPayment
                // request.
                IQueryable<ReceiptPaymentImage> receiptPaymentImagesEn = mainModuleUnitOfWork.ReceiptPaymentImages.Include(x => x.ReceiptPayment);
                if (receiptPaymentImagesEn != null)
                {
                    // For example, filtering on ReceiptPayment.Id == 4 returns only that payment's
                    // images, each tracked. If no image matches, an empty list is returned.
                    receiptPaymentImages = receiptPaymentImagesEn.Where(filter).ToList();
                    foreach (var receiptPaymentImage in receiptPaymentImages)
                    {
                        receiptPaymentImage.StartTracking();
                    }
                }
                return receiptPaymentImages;
            }
            else
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            }
        }       
    }
}
