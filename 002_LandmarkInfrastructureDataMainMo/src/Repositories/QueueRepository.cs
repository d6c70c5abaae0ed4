/*
 * Reads Queue rows through the main-module unit of work and returns them with their Document,
 * Order or RedactionRequests loaded. The general lookups (ById, GetAll, ByFilter) start change
 * tracking on each returned queue and its redaction requests. ByIdWithNoLock runs ById inside a
 * read-uncommitted transaction from the base repository. GetAllQueueItems picks a query by queue
 * type: order types go to GetAllOrderQueuesByType, document types to GetAllQueueDocumentsByType,
 * and any other type gets null. Both type queries use AsNoTracking and return only items whose
 * CompleteDate is null.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.Properties;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;
using FENRIZA.Domain.Core.Entities;
using FENRIZA.Infrastructure.CrossCutting.Logging;
using FENRIZA.Infrastructure.Data.Core;
using FENRIZA.Infrastructure.Data.Core.Extensions;

namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    public class QueueRepository : Repository<Queue>, IQueueRepository
    {
        /// <summary>
        /// Membership in this array sends a type to the document query in GetAllQueueItems.
        /// </summary>
        private static readonly QueueItemType[] _documentQueueTypes = new[] { QueueItemType.VitalRecordQueued, QueueItemType.DocSentToAssessor, QueueItemType.ReadyForRedaction, QueueItemType.ScannedByApplication, QueueItemType.DocSubmittedForRedaction, QueueItemType.ScanAndIndex, QueueItemType.RedactionApproved, QueueItemType.FoundRejectedFailedRedact, QueueItemType.VerifyProcessingRedaction, QueueItemType.PhysicallyValidating, QueueItemType.ReadyToSubmit, QueueItemType.FoundRejectedScanData };
        /// <summary>
        /// GetAllQueueItems checks this array before the document array, so a type listed in both
        /// would be served as an order queue.
        /// </summary>
        private static readonly QueueItemType[] _orderQueueTypes = new[] { QueueItemType.MissingInformation, QueueItemType.OrderPufSent, QueueItemType.DocReadyToVoid, QueueItemType.OrderQueued, QueueItemType.DocWaitingForAssesor, QueueItemType.ObtainedFromAssessor, QueueItemType.VoidSubmitted, QueueItemType.PossibleRejects, QueueItemType.DuplicateCheck, QueueItemType.ForEValidate, QueueItemType.QueryAbstractor, QueueItemType.ReadyForFeeCapture, QueueItemType.DataEntryHQ, QueueItemType.DataEntryLocation, QueueItemType.FormattingPageCount, QueueItemType.IndexListProcessing, QueueItemType.ApprovalNeeded, QueueItemType.DuplicateCheck2, QueueItemType.FormattingPageCount2, QueueItemType.IndexListProcessing2, QueueItemType.ApprovalNeeded2, QueueItemType.FormattingPageCount3, QueueItemType.IndexListProcessing3, QueueItemType.ApprovalNeeded3, QueueItemType.Calculated, QueueItemType.Claim, QueueItemType.FSS, QueueItemType.Labels, QueueItemType.Mailing, QueueItemType.Print, QueueItemType.PVAcknoweldgements, QueueItemType.SpecialHandling };

        public QueueRepository(IMainModuleUnitOfWork unitOfWork, ITraceManager traceManager) : base(unitOfWork, traceManager)
        {
        }

        /// <summary>
        /// Returns null when no row has the id; SingleOrDefault throws if more than one row does.
        /// If UnitOfWork is not an IMainModuleUnitOfWork, it throws InvalidOperationException.
        /// </summary>
        public Queue ById(int id)
        {
            var store = UnitOfWork as IMainModuleUnitOfWork;
            Queue itemToReturn;
            if (store != null)
            {
                itemToReturn = store.Queues.Include(x => x.Document).Include(x => x.Order).Include(x => x.RedactionRequests).SingleOrDefault(x => x.Id == id);

                if (itemToReturn != null)
                {
                    // Tracking is started on the queue and its redaction requests, so later edits
                    // to them are recorded; the included Document and Order are not started here.
                    itemToReturn.StartTracking();
                    foreach (var rr in itemToReturn.RedactionRequests) rr.StartTracking();
                }
            }
            else throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            return itemToReturn;
        }

        /// <summary>
        /// Returns the same result as ById, but reads under ReadUncommitted, so the read can see
        /// rows that other transactions have not yet committed.
        /// </summary>
        public Queue ByIdWithNoLock(int id)
        {
            var _scope = BeginTransaction(IsolationLevel.ReadUncommitted);
            var rolledBack = false;
            try
            {
                // The value is computed before the finally block commits the scope, so the commit
                // happens after the read has finished.
                return ById(id);
            }
            catch (Exception)
            {
                // On failure the scope is rolled back here, and the finally block does not call
                // CommitTransaction after that.
                rolledBack = true;
                RollBackTransaction(_scope);
                throw;
            }
            finally
            {
                if (!rolledBack) CommitTransaction(_scope);
            }
        }

        /// <summary>
        /// Loads every queue row with three includes, so the cost grows with the size of the table.
        /// </summary>
        public override IEnumerable<Queue> GetAll()
        {
            var store = UnitOfWork as IMainModuleUnitOfWork;
            List<Queue> itemsToReturn;
            if (store != null)
            {
                // The query runs once, in ToList, so the returned items are the tracked ones.
                itemsToReturn = store.Queues.Include(x => x.Document).Include(x => x.Order).Include(x => x.RedactionRequests).ToList();

                if (itemsToReturn != null)
                {
                    foreach (var item in itemsToReturn)
                    {
                        item.StartTracking();
                        foreach (var rr in item.RedactionRequests) rr.StartTracking();
                    }
                }
            }
            else throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            return itemsToReturn;
        }

        /// <summary>
        /// A null filter throws before the store is checked. The filter is applied in the database
        /// after the includes are set up.
        /// </summary>
        public override IEnumerable<Queue> ByFilter(Expression<Func<Queue, bool>> filter)
        {
            if (filter == null) throw new ArgumentNullException("filter", Resources.exception_FilterCannotBeNull);
            var store = UnitOfWork as IMainModuleUnitOfWork;
            List<Queue> itemsToReturn = new List<Queue>();
            IQueryable<Queue> itemsFromStore;
            if (store != null)
            {
                itemsFromStore = store.Queues.Include(x => x.Document).Include(x => x.Order).Include(x => x.RedactionRequests);
                if (itemsFromStore != null)
                {
                    // Entity Framework translates the filter expression to SQL, so the filter may
                    // use only members that it can translate.
                    itemsToReturn = itemsFromStore.Where(filter).ToList();
                    foreach (var item in itemsToReturn)
                    {
                        item.StartTracking();
                        foreach (var rr in item.RedactionRequests) rr.StartTracking();
                    }
                }
            }
            else throw new InvalidOperationException(String.Format(CultureInfo.InvariantCulture, "Invalid Store Context", GetType().Name));
            return itemsToReturn;
        }

        /// <summary>
        /// Returns untracked, incomplete queue items that are tied to a positive DocumentId,
        /// leaving out documents whose Security equals 5. Unlike the other branch, it does not
        /// check the cast result, so a store of the wrong type fails here with a null reference
        /// rather than InvalidOperationException.
        /// </summary>
        public IEnumerable<Queue> GetAllQueueDocumentsByType(QueueItemType type)
        {
            var store = UnitOfWork as IMainModuleUnitOfWork;
            // For these two scan types, the document must also have a RecordDate.
            if (type == QueueItemType.ScannedByApplication || type == QueueItemType.ScanAndIndex)
            {
                IQueryable<Queue> itemsFromStore = store.Queues.AsNoTracking().Include(x => x.Document);
                return itemsFromStore.Where(t => t.CompleteDate == null && t.DocumentId != null && t.DocumentId > 0 && t.Document.RecordDate != null && t.Document.Security != 5 && t.QueueType == (int?)type).ToList();
            }
            else
            {
                IQueryable<Queue> itemsFromStore = store.Queues.AsNoTracking().Include(x => x.Document);
                return itemsFromStore.Where(t => t.CompleteDate == null && t.DocumentId != null && t.DocumentId > 0 && t.Document.Security != 5 && t.QueueType == (int?)type).ToList();
            }
        }
        /// <summary>
        /// Returns untracked, incomplete queue items of the given type that are tied to a positive
        /// OrderId. Only QueryAbstractor items also get display fields filled in on their order.
        /// </summary>
        public IEnumerable<Queue> GetAllOrderQueuesByType(bool UseFilingDateForSearch, QueueItemType type)
        {
            var store = UnitOfWork as IMainModuleUnitOfWork;
            IQueryable<Queue> itemsFromStore = store.Queues.AsNoTracking().Include(x => x.Order);
            var qItems = itemsFromStore.Where(t => t.CompleteDate == null && t.QueueType == (int?)type && t.OrderId != null && t.OrderId > 0);

            if (type == QueueItemType.QueryAbstractor)
            {
                // An order is skipped if it has any suspense still open, meaning one whose
                // UnsuspendByUserId is null or 0. The projection fetches the cross-references,
                // first submit date, filing date and suspense reasons together with the item and
                // its order.
                var i = qItems.Where(t => !t.Order.Suspenses.Any(s=> s.UnsuspendByUserId == null || s.UnsuspendByUserId == 0)).Select(x => new
                {
                    crossrefs = from y in x.Order.BelmeTros select y.CrossRefNum,
                    submitdate = (from y in x.Order.BelmeTros select (DateTime?)y.SubmitDate).FirstOrDefault(),
                    filingdate = (from y in x.Order.Documents where UseFilingDateForSearch && x.Order.BelmeTroOrder == true && (y.Category == 0 || y.Category == 4) && (y.FilingDate != null) select y.FilingDate).FirstOrDefault(),
                    suspenses = from y in x.Order.Suspenses where y.SuspendDate != null select y.Reason,
                    item = x,
                    order = x.Order,
                }).ToList().Select(x =>
                {
                    // Assigns the order loaded by the projection onto the queue item, so the
                    // properties set below land on that order object.
                    x.item.Order = x.order;
                    // An order with no BelmeTros gets an empty string, not null. Two records with
                    // cross-references A and B give "A, B".
                    x.item.Order.BelmeTrosMemoryCrossRefNum = string.Join(", ", x.crossrefs);
                    // With no BelmeTro, submitdate is null and the order's CreateDate is used
                    // instead.
                    x.item.Order.BelmeTroSubmitDate = x.submitdate ?? x.item.Order.CreateDate;
                    // When the flag is false, the projection's where clause matches no document,
                    // so filingdate would be null anyway; the property is left untouched in that
                    // case.
                    if (UseFilingDateForSearch) x.item.Order.BelmeTroFilingDateForManageQueues = x.filingdate;
                    // Only suspenses with a SuspendDate contribute reasons; two reasons X and Y
                    // give "X, Y", and none give an empty string.
                    x.item.Order.SuspenseInfo = String.Join(", ", x.suspenses);
                    return x.item;
                });

                // The second Select runs in memory over the list that is already loaded, and this
                // ToList runs its assignments once per item.
                return i.ToList();
            }
            else return qItems.ToList();
        }
        /// <summary>
        /// Returns null for a type found in neither array, so callers must handle a null result.
        /// </summary>
        public IEnumerable<Queue> GetAllQueueItems(bool UseFilingDateForSearch, QueueItemType type)
        {
            if (_orderQueueTypes.Contains(type)) return GetAllOrderQueuesByType(UseFilingDateForSearch, type);
            else if (_documentQueueTypes.Contains(type)) return GetAllQueueDocumentsByType(type);
            else return null;
        }
    }
}
