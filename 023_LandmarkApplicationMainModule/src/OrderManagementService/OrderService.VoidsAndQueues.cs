/*
 * Moves documents and orders through work queues: it sets or clears indexing and verification
 * stamps on a Document and on its names and references, and it creates or completes Queue rows for
 * document and order workflows. The document paths first call InitDocumentQ so the shared
 * DocumentQ helper has document types, then ask DocumentQ whether to auto-mark the document or
 * queue it. New document queues go through PutDocumentInQueueByQueueItemType, which adds a Queue
 * to doc.Queues only when no open one of that type exists. Order paths choose their queue steps
 * from Setting.QCPosition, opening queues with PutOrderInQIfNeeded and closing them with
 * MarkSpecificQCompleteIfNeeded, each committing at once.
 */
using FENRIZA.Domain.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using static Landmark.Domain.MainModule.Entities.Setting;
using Landmark.Infrastructure.CrossCutting.Utility;
using AutoMapper;
using System.Diagnostics;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        #region VoidedOrUnVoided
        /// <summary>
        /// Returns the document unchanged when it is unsaved (Id 0), or when it is neither recorded
        /// nor holding a CFN or book/page. Generic-security documents are brought straight to
        /// verified with status "V". Any other document has its verification rolled back, and the
        /// open queue decides whether indexing is rolled back too.
        /// </summary>
        public Document ProcessVoidedOrUnVoidedDocument(Document doc)
        {
            if (doc.Id == 0)
                return doc;
            else if (!doc.IsRecorded() && !doc.HasCFNOrBookPage())
                return doc;
            else if (doc.DocSecurity == DocumentSecurity.Generic)
            {
                // The index user and date are filled only when missing (null, 0 or MinValue), so
                // an earlier indexer is kept. The verify user on the next lines is always
                // overwritten with the current user.
                if (!doc.IndexByUserId.HasValue || doc.IndexByUserId == 0)
                    doc.IndexByUserId = _connection.UserID;
                if (!doc.IndexDate.HasValue || doc.IndexDate == DateTime.MinValue)
                    doc.IndexDate = _globalRepository.GetCurrentDateTime();
                doc.IndexStatus = IndexingAndVerificationState.Indexed;

                doc.VerifyByUserId = _connection.UserID;
                // Copies the index date rather than taking the current time, so a document indexed
                // earlier is stamped as verified at that same earlier moment.
                doc.VerifyDate = doc.IndexDate;
                doc.Status = "V";

                // Names and references take the document's verifier and date only where their own
                // values are blank, so stamps from an earlier verification remain.
                foreach (DocumentName name in doc.DocumentNames)
                {
                    if (!name.VerifiedByUserId.HasValue || name.VerifiedByUserId.GetValueOrDefault(0) == 0)
                        name.VerifiedByUserId = doc.VerifyByUserId;
                    if (!name.VerifiedDate.HasValue || name.VerifiedDate.GetValueOrDefault(DateTime.MinValue) == DateTime.MinValue)
                        name.VerifiedDate = doc.VerifyDate;
                }

                foreach (DocumentReference reference in doc.DocumentReferences)
                {
                    if (!reference.VerifiedByUserId.HasValue || reference.VerifiedByUserId.GetValueOrDefault(0) == 0)
                        reference.VerifiedByUserId = doc.VerifyByUserId;
                    if (!reference.VerifiedDate.HasValue || reference.VerifiedDate.GetValueOrDefault(DateTime.MinValue) == DateTime.MinValue)
                        reference.VerifiedDate = doc.VerifyDate;
                }
            }
            else
            {
                // Looks for a queue on this document that has no CompleteDate yet. If several are
                // open, FirstOrDefault takes whichever one the repository returns first.
                var queue = _queueRepository.GetFilteredElements(t => t.DocumentId == doc.Id && !t.CompleteDate.HasValue).FirstOrDefault();
                if (queue == null)
                {
                    // With no open queue, an unrecorded document that has a CFN or book/page loses
                    // all its index and verify stamps and gets status "P". A recorded document is
                    // returned as it is.
                    if (!doc.IsRecorded() && doc.HasCFNOrBookPage())
                    {
                        doc.IndexStatus = null;
                        doc.IndexByUserId = null;
                        doc.IndexDate = null;
                        doc.VerifyByUserId = null;
                        doc.VerifyDate = null;
                        doc.Status = "P";
                    }
                    return doc;
                }

                // An open indexing queue undoes indexing too (user 0, date null, state None,
                // status "R"). Any other queue type keeps indexing and sets status "I". In both
                // cases verification is cleared below.
                if (queue.QueueType == (int)QueueItemType.IndexingQ)
                {
                    doc.IndexByUserId = 0;
                    doc.IndexDate = null;
                    doc.IndexStatus = IndexingAndVerificationState.None;
                    doc.Status = "R";
                }
                else
                {
                    doc.Status = "I";
                }

                doc.VerifyByUserId = 0;
                doc.VerifyDate = null;

                // Unlike the generic branch, which only fills blanks, this branch clears every
                // name's and reference's verification with 0 and null.
                foreach (DocumentName name in doc.DocumentNames)
                {
                    name.VerifiedByUserId = 0;
                    name.VerifiedDate = null;
                }

                foreach (DocumentReference reference in doc.DocumentReferences)
                {
                    reference.VerifiedByUserId = 0;
                    reference.VerifiedDate = null;
                }
            }
            return doc;
        }
        #endregion

        #region Locking.  Document and backpost


        /// <summary>
        /// The order of steps matters here: the document is saved first, then the queue is
        /// processed through the IOrderService interface, and the queue is unlocked last, so it
        /// stays locked while it is being processed.
        /// </summary>
        public void SaveProcessUnlock(Queue queue)
        {
            SaveDocument(queue.Document);
            ((IOrderService)this).ProcessQueue(queue);
            UnLockQueue(queue);
        }

        /// <summary>
        /// Same as SaveProcessUnlock, but without processing the queue.
        /// </summary>
        public void SaveUnlock(Queue queue)
        {
            SaveDocument(queue.Document);
            UnLockQueue(queue);
        }
        
        
        /// <summary>
        /// Closes the first open queue of the given type for this document by stamping CompleteDate
        /// with the repository's current time, then commits immediately. If no open queue exists,
        /// nothing happens.
        /// </summary>
        private void MarkSpecificQCompleteIfNeeded(Document doc, QueueItemType type)
        {
            var queue = _queueRepository.ByFilter(x => x.DocumentId == doc.Id && x.QueueType == (int)type && !x.CompleteDate.HasValue).FirstOrDefault();
            if (queue != null)
            {
                queue.CompleteDate = _globalRepository.GetCurrentDateTime().GetValueOrDefault();
                _queueRepository.Modify(queue);
                _queueRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        #endregion

        #region Document Queue

        /// <summary>
        /// Runs in two phases, indexing and then verification. The second phase checks IsIndexed
        /// again, so a document marked indexed in the first phase can be verified in the same call.
        /// The document itself is modified and committed once, at the end.
        /// </summary>
        public void ProcessDocQFromIndexService(Document doc)
        {
            var setting = new Retriever(Setting.Prefs);
            bool autoMarkIndexFromIndexService = setting.GetAutoMarkIndexFromIndexService();
            bool autoMarkVerifyFromIndexService = setting.GetAutoMarkVerifyFromIndexService();
            bool suppressIndexQueueCompletionFromRedaction = setting.SuppressIndexQueueCompletionFromRedaction;
            
            if (!doc.IsIndexed())
            {
                InitDocumentQ();

                // Either the DocumentQ rule or the auto-mark setting marks the document indexed.
                // When SuppressIndexQueueCompletionFromRedaction is on, only IndexStatus changes:
                // no date, user or status is set, and the open indexing queue stays open.
                if (DocumentQ.ShouldMarkDocumentIndexed(doc) || autoMarkIndexFromIndexService)
                {
                    doc.IndexStatus = IndexingAndVerificationState.Indexed;

                    if (suppressIndexQueueCompletionFromRedaction == false)
                    {
                        doc.IndexDate = _globalRepository.GetCurrentDateTime();
                        doc.IndexByUserId = _connection.UserID;
                        doc.Status = "I";
                        MarkSpecificQCompleteIfNeeded(doc, QueueItemType.IndexingQ);
                    }
                }

                // When the auto-mark-index setting is on, the document is not queued for indexing,
                // even if DocumentQ says it should be.
                if (DocumentQ.ShouldPutDocumentInIndexQ(doc) && !autoMarkIndexFromIndexService)
                    PutDocumentInIndexQ(doc);
            }

            if (doc.IsIndexed() && !doc.IsVerified())
            {
                InitDocumentQ();

                // The non-short-circuit | evaluates ShouldMarkDocumentVerify even when the
                // auto-verify setting is already true. Either operand being true marks the
                // document verified.
                if (DocumentQ.ShouldMarkDocumentVerify(doc) | autoMarkVerifyFromIndexService)
                {
                    doc.VerifyDate = _globalRepository.GetCurrentDateTime();
                    doc.VerifyByUserId = _connection.UserID;
                    doc.Status = "V";
                    // A name or reference counts as blank when its user is null or 0, or its date
                    // is null or MinValue. Only blank values take the document's verifier and
                    // date.
                    foreach (DocumentName name in doc.DocumentNames)
                    {
                        if (name.VerifiedByUserId.GetValueOrDefault(0) == 0)
                            name.VerifiedByUserId = doc.VerifyByUserId;
                        if (name.VerifiedDate.GetValueOrDefault(DateTime.MinValue) == DateTime.MinValue)
                            name.VerifiedDate = doc.VerifyDate;
                    }
                    foreach (DocumentReference reference in doc.DocumentReferences)
                    {
                        if (reference.VerifiedByUserId.GetValueOrDefault(0) == 0)
                            reference.VerifiedByUserId = doc.VerifyByUserId;
                        if (reference.VerifiedDate.GetValueOrDefault(DateTime.MinValue) == DateTime.MinValue)
                            reference.VerifiedDate = doc.VerifyDate;
                    }

                    // Once the document is verified here, its open verification queue, if any, is
                    // closed.
                    MarkSpecificQCompleteIfNeeded(doc, QueueItemType.VerificationQ);
                }

                // When the auto-mark-verify setting is on, the document is not queued for
                // verification.
                if (DocumentQ.ShouldPutDocumentInVerifyQ(doc) && !autoMarkVerifyFromIndexService)
                    PutDocumentInVerifyQ(doc);
            }

            // The queue helpers above commit on their own. This commit persists the document's own
            // field changes.
            _documentRepository.Modify(doc);
            _documentRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// Follows the same index-then-verify flow as ProcessDocForQ, without the forced-queue
        /// check. A document previously at IndexedRejected becomes IndexedAfterReject; any other
        /// document becomes Indexed.
        /// </summary>
        public void ProcessDocForQ_deleteAfterSeptember2015(Document doc)
        {
            //See if this is a mixed-bag or backpost doc, if so, skip this step
            if (!doc.IsRecorded() && doc.BackPostBatchId.GetValueOrDefault() == 0)
                return;
            // Backpost documents (BackPostBatchId above 0) pass both guards, even when they are
            // unrecorded or have no CFN or book/page.
            if (!doc.HasCFNOrBookPage() && doc.BackPostBatchId.GetValueOrDefault() == 0)
                return;

            if (!doc.IsIndexed())
            {
                InitDocumentQ();

                if (doc.DocumentTypeId > 0 && DocumentQ.ShouldMarkDocumentIndexed(doc))
                {
                    doc.IndexDate = _globalRepository.GetCurrentDateTime();
                    doc.IndexByUserId = _connection.UserID;
                    doc.Status = "I";
                    doc.IndexStatus = (doc.IndexStatus == IndexingAndVerificationState.IndexedRejected 
                        ? IndexingAndVerificationState.IndexedAfterReject 
                        : IndexingAndVerificationState.Indexed);
                }

                // A backpost document with no document type is queued whatever DocumentQ says.
                // Generic-security documents are not queued by this check.
                if ((doc.DocumentTypeId == 0 && doc.BackPostBatchId.GetValueOrDefault() > 0) || DocumentQ.ShouldPutDocumentInIndexQ(doc))
                    if (doc.Security != (int)DocumentSecurity.Generic)
                        PutDocumentInIndexQ(doc);
            }

            if (doc.IsIndexed() && !doc.IsVerified())
            {
                InitDocumentQ();
                if (doc.DocumentTypeId > 0 && DocumentQ.ShouldMarkDocumentVerify(doc))
                {                    
                    doc.VerifyDate = _globalRepository.GetCurrentDateTime();
                    doc.VerifyByUserId = _connection.UserID;
                    doc.Status = "V";
                    foreach (DocumentName name in doc.DocumentNames)
                    {
                        if (name.VerifiedByUserId.GetValueOrDefault(0) == 0)
                            name.VerifiedByUserId = doc.VerifyByUserId;
                        if (name.VerifiedDate.GetValueOrDefault(DateTime.MinValue) == DateTime.MinValue)
                            name.VerifiedDate = doc.VerifyDate;
                    }

                    foreach (DocumentReference reference in doc.DocumentReferences)
                    {
                        if (reference.VerifiedByUserId.GetValueOrDefault(0) == 0)
                            reference.VerifiedByUserId = doc.VerifyByUserId;
                        if (reference.VerifiedDate.GetValueOrDefault(DateTime.MinValue) == DateTime.MinValue)
                            reference.VerifiedDate = doc.VerifyDate;
                    }
                }

                // Uses the same queueing rule as the indexing step, this time for the verification
                // queue.
                if ((doc.DocumentTypeId == 0 && doc.BackPostBatchId.GetValueOrDefault() > 0) || DocumentQ.ShouldPutDocumentInVerifyQ(doc))
                    if (doc.Security != (int)DocumentSecurity.Generic)
                        PutDocumentInVerifyQ(doc);
            }
        }
        /// <summary>
        /// This will go ahead and put the doc into the proper Indexing Q depending on the status
        /// Status will be None, Indexing1, Indexing2, or Indexing3.
        /// </summary>
        /// <param name="doc"></param>
        public void ProcessDocForQWhenInIndexing123Qs(Document doc)
        {
            //See if this is a mixed-bag or backpost doc, if so, skip this step
            if (!doc.IsRecorded() && doc.BackPostBatchId.GetValueOrDefault() == 0)
                return;
            // Backpost documents pass both guards even when unrecorded or without a CFN or
            // book/page.
            if (!doc.HasCFNOrBookPage() && doc.BackPostBatchId.GetValueOrDefault() == 0)
                return;

            InitDocumentQ();

            // Queues the first unfinished stage among Indexing1, Indexing2 and Indexing3. A
            // document that has finished all three stages, or that has generic security, gets no
            // queue.
            if (doc.Security != (int)DocumentSecurity.Generic)
            {
                if (!doc.IsIndexing1ed())
                    PutDocumentInIndexQPassingType(doc, QueueItemType.Indexing1Q);
                else if (!doc.IsIndexing2ed())
                    PutDocumentInIndexQPassingType(doc, QueueItemType.Indexing2Q);
                else if (!doc.IsIndexing3ed())
                    PutDocumentInIndexQPassingType(doc, QueueItemType.Indexing3Q);
            }
        }

        /// <summary>
        /// A document whose IndexingState is not None is handed to the three-stage path. Otherwise
        /// the document is auto-marked where DocumentQ allows, and then at most one index or verify
        /// queue is added.
        /// </summary>
        public void ProcessDocForQ(Document doc)
        {
            if (doc != null && doc.IndexingState != Document.IndexingStateEnum.None)
            {
                ProcessDocForQWhenInIndexing123Qs(doc);
                return;
            }
            //See if this is a mixed-bag or backpost doc, if so, skip this step
            if (!doc.IsRecorded() && doc.BackPostBatchId.GetValueOrDefault() == 0)
                return;
            if (!doc.HasCFNOrBookPage() && doc.BackPostBatchId.GetValueOrDefault() == 0)
                return;

            InitDocumentQ();

            bool isForcedQueueItem = false;

            // Auto-marking applies only to typed documents. If the document type has
            // ForceIntoIndexQueue set, auto-indexing is blocked, which leaves the document to the
            // queue step below.
            if (doc.DocumentTypeId > 0)
            {
                var docType = DocumentTypes.Where(x => x.Id == doc.DocumentTypeId).FirstOrDefault();
                isForcedQueueItem = docType != null && docType.ForceIntoIndexQueue.GetValueOrDefault();

                if (DocumentQ.ShouldMarkDocumentIndexed(doc) && !isForcedQueueItem && !doc.IsIndexed())
                {
                    doc.IndexDate = _globalRepository.GetCurrentDateTime();
                    doc.IndexByUserId = _connection.UserID;
                    doc.Status = "I";
                    doc.IndexStatus = (doc.IndexStatus == IndexingAndVerificationState.IndexedRejected
                        ? IndexingAndVerificationState.IndexedAfterReject
                        : IndexingAndVerificationState.Indexed);

                    // Only a status of Indexed can be overwritten here: when
                    // AllowAutoIndexToUpdate returns true for the setting, IndexStatus is set to
                    // 1. IndexedAfterReject is kept as it is.
                    if (doc.IndexStatus == IndexingAndVerificationState.Indexed && doc.AllowAutoIndexToUpdate(Setting.AllowAutoIndexToUpdateIndexedDocsNotYetVerified))
                        doc.IndexStatus = 1;
                }

                // IsIndexed is read again after the indexing step, so a document auto-indexed just
                // above can also be auto-verified in the same call.
                if (DocumentQ.ShouldMarkDocumentVerify(doc) && doc.IsIndexed() && !doc.IsVerified())
                {
                    doc.VerifyDate = _globalRepository.GetCurrentDateTime();
                    doc.VerifyByUserId = _connection.UserID;
                    doc.Status = "V";
                    foreach (DocumentName name in doc.DocumentNames)
                    {
                        if (name.VerifiedByUserId.GetValueOrDefault(0) == 0)
                            name.VerifiedByUserId = doc.VerifyByUserId;
                        if (name.VerifiedDate.GetValueOrDefault(DateTime.MinValue) == DateTime.MinValue)
                            name.VerifiedDate = doc.VerifyDate;
                    }
                    foreach (DocumentReference reference in doc.DocumentReferences)
                    {
                        if (reference.VerifiedByUserId.GetValueOrDefault(0) == 0)
                            reference.VerifiedByUserId = doc.VerifyByUserId;
                        if (reference.VerifiedDate.GetValueOrDefault(DateTime.MinValue) == DateTime.MinValue)
                            reference.VerifiedDate = doc.VerifyDate;
                    }
                }
            }

            if (doc.Security != (int)DocumentSecurity.Generic)
            {
                // An untyped backpost document is always queued, whatever DocumentQ says.
                bool doPutIntoQueue = doc.DocumentTypeId == 0 && doc.BackPostBatchId.GetValueOrDefault() > 0;

                // A document that is not yet indexed goes only to an index queue, and the method
                // returns at once. The verify queue is considered only for an indexed document
                // that is not yet verified.
                if (!doc.IsIndexed())
                {
                    if (doPutIntoQueue || DocumentQ.ShouldPutDocumentInIndexQ(doc))
                    {
                        PutDocumentInIndexQ(doc);
                        return;
                    }
                }
                else if (!doc.IsVerified())
                {
                    if (doPutIntoQueue || DocumentQ.ShouldPutDocumentInVerifyQ(doc))
                        PutDocumentInVerifyQ(doc);
                }
            }
        }

        /// <summary>
        /// Fills DocumentQ's type list and name-count setting only when the list is null or empty.
        /// IgnoreNameCountCheck is therefore read only at that moment and is not refreshed while
        /// the list stays filled.
        /// </summary>
        private void InitDocumentQ()
        {
            if (DocumentQ.DocumentTypes == null || DocumentQ.DocumentTypes.Count == 0)
            {
                DocumentQ.DocumentTypes = DocumentTypes;
                DocumentQ.IgnoreNameCountCheck = Setting.GetIgnoreNameCountCheckDuringIndexVerify();
            }
        }

        private void PutDocumentInIndexQPassingType(Document doc, QueueItemType qType)
        {
            // Commits only when a new queue was actually added.
            if (PutDocumentInQueueByQueueItemType(doc, qType))
                _documentImageRepository.UnitOfWork.CommitAndRefreshChanges(); //We only need this to notify other users that a Q has been created. 
        }

        private void PutDocumentInIndexQ(Document doc)
        {
            // A document with no backpost batch (null or 0) goes to IndexingQ; a document with a
            // batch goes to BackpostIndexingQ.
            QueueItemType qType = doc.BackPostBatchId.GetValueOrDefault() == 0 ? QueueItemType.IndexingQ : QueueItemType.BackpostIndexingQ;
            if (PutDocumentInQueueByQueueItemType(doc, qType))
                _documentImageRepository.UnitOfWork.CommitAndRefreshChanges(); //We only need this to notify other users that a Q has been created. 
        }

        private void PutDocumentInVerifyQ(Document doc)
        {
            // Chooses between VerificationQ and BackpostVerificationQ by the same backpost rule.
            QueueItemType qType = doc.BackPostBatchId.GetValueOrDefault() == 0 ? QueueItemType.VerificationQ : QueueItemType.BackpostVerificationQ;
            if (PutDocumentInQueueByQueueItemType(doc, qType))
                _documentImageRepository.UnitOfWork.CommitAndRefreshChanges(); //We only need this to notify other users that a Q has been created. 
        }

        /// <summary>
        /// Returns true and adds a new Queue to doc.Queues only when no open queue of this type
        /// exists for the document. A duplicate call while the queue is still open adds nothing.
        /// </summary>
        private bool PutDocumentInQueueByQueueItemType(Document doc, QueueItemType qType)
        {
            int count = _queueRepository.GetFilteredElements(x => x.DocumentId == doc.Id && x.QueueType == (int)qType && !x.CompleteDate.HasValue).Count();
            if (count == 0)
            {
                var queue = Queue.CreateNew();
                queue.QueueType = (int)qType;

                queue.Description = doc.ClerkFileNumber.NullSafeTrim();
                // The clerk file number is kept as the description only for backpost documents
                // that have one. Any other document gets book/page text: for example, BookType
                // "OR", BookNumber 12 and PageNumber 34 give "OR 12 / 34".
                if (queue.Description.IsEmpty() || doc.BackPostBatchId.GetValueOrDefault() == 0)
                    queue.Description = (doc.BookType + " " + doc.BookNumber + " / " + doc.PageNumber).NullSafeTrim();
                doc.Queues.Add(queue);
                return true;
            }
            return false;
        }

        #endregion

        #region Order Queue
        /// <summary>
        /// Setting.QCPosition orders the order steps. With BeforeScanning, image QC follows
        /// scanning and doc prep follows image QC. With AfterScanning, doc prep follows scanning
        /// and image QC follows doc prep. With AfterRecording, image QC waits until the order is
        /// posted. As each step completes, the previous step's queue is closed.
        /// </summary>
        public void ProcesOrderForQ(Order order)
        {
            switch (Setting.QCPosition)
            {
                case QCProcessPositionType.BeforeScanning:
                    if (order.IsScanProcessComplete() && !order.IsImageQCProcessComplete())
                        PutOrderInQIfNeeded(order, QueueItemType.ImageQCQ);
                    if (order.IsImageQCProcessComplete() && !order.IsDocPrepProcessComplete())
                    {
                        PutOrderInQIfNeeded(order, QueueItemType.DocPreparerQ);
                        MarkSpecificQCompleteIfNeeded(order, QueueItemType.ImageQCQ);
                    }
                    if (order.IsDocPrepProcessComplete())
                        MarkSpecificQCompleteIfNeeded(order, QueueItemType.DocPreparerQ);
                    break;

                case QCProcessPositionType.AfterScanning:
                    if (order.IsScanProcessComplete() && !order.IsDocPrepProcessComplete())
                        PutOrderInQIfNeeded(order, QueueItemType.DocPreparerQ);
                    if (order.IsDocPrepProcessComplete() && !order.IsImageQCProcessComplete())
                    {
                        PutOrderInQIfNeeded(order, QueueItemType.ImageQCQ);
                        MarkSpecificQCompleteIfNeeded(order, QueueItemType.DocPreparerQ);
                    }
                    if (order.IsImageQCProcessComplete())
                        MarkSpecificQCompleteIfNeeded(order, QueueItemType.ImageQCQ);
                    break;

                case QCProcessPositionType.AfterRecording:
                    if (order.IsScanProcessComplete() && !order.IsDocPrepProcessComplete())
                        PutOrderInQIfNeeded(order, QueueItemType.DocPreparerQ);
                    if (order.IsDocPrepProcessComplete())
                        MarkSpecificQCompleteIfNeeded(order, QueueItemType.DocPreparerQ);

                    if (order.IsPosted() && !order.IsImageQCProcessComplete())
                        PutOrderInQIfNeeded(order, QueueItemType.ImageQCQ);
                    if (order.IsImageQCProcessComplete())
                        MarkSpecificQCompleteIfNeeded(order, QueueItemType.ImageQCQ);
                    break;
            }
        }

        /// <summary>
        /// Returns null when the queue has an owner other than the current user. An unowned queue
        /// (OwnerId null or 0) or one owned by the current user is passed through.
        /// </summary>
        private Queue GetNextOrderInQueueBase(Queue queue)
        {
            if (queue != null)
                if (queue.OwnerId.GetValueOrDefault() != 0 && queue.OwnerId.GetValueOrDefault() != _connection.UserID)
                    return null;
            return queue;
        }

        /// <summary>
        /// Asks for the next queue with agent 0 and no agent filter. It returns null when there is
        /// no queue or the queue has no order (OrderId null or 0), and writes the elapsed
        /// milliseconds to the console.
        /// </summary>
        public Queue GetNextProcessOrder(int type)
        {
            //start a stopwatch
            var stopwatch = new Stopwatch();
            stopwatch.Start();

            //base query
            var queue = _queueDocumentRepository.GetNextQueueOrderForQueueType((QueueItemType)type, _connection.UserID, 0,
                QueueAgentFilter.None, 
                Setting.RedactBelmeTrosBeforbelmeTroing,
                Setting.BelmeTroUseIndexingComplexity,
                Setting.BelmeTroUsePriority);
            if (queue?.OrderId == null || queue.OrderId == 0)
                return null;

            System.Console.WriteLine(stopwatch.ElapsedMilliseconds);
            return GetNextOrderInQueueBase(queue);
        }

        /// <summary>
        /// Same as GetNextProcessOrder, but restricted to the given agent id and without the timing
        /// output.
        /// </summary>
        public Queue GetNextProcessOrderByAgent(int type, long agentId)
        {
            var queue = _queueDocumentRepository.GetNextQueueOrderForQueueType((QueueItemType)type, _connection.UserID, agentId,
                QueueAgentFilter.None,
                Setting.RedactBelmeTrosBeforbelmeTroing,
                Setting.BelmeTroUseIndexingComplexity,
                Setting.BelmeTroUsePriority);
            if (queue?.OrderId == null || queue.OrderId == 0)
                return null;
            return GetNextOrderInQueueBase(queue);
        }

        /// <summary>
        /// Same lookup, with agent 0 and the caller's integer cast to QueueAgentFilter.
        /// </summary>
        public Queue GetNextProcessOrderByGovtFilter(int type, int agentFilterType)
        {
            var queue = _queueDocumentRepository.GetNextQueueOrderForQueueType((QueueItemType)type, _connection.UserID, 0, (QueueAgentFilter)agentFilterType,
                Setting.RedactBelmeTrosBeforbelmeTroing,
                Setting.BelmeTroUseIndexingComplexity,
                Setting.BelmeTroUsePriority);
            if (queue?.OrderId == null || queue.OrderId == 0)
                return null;
            return GetNextOrderInQueueBase(queue);
        }

        /// <summary>
        /// Order version of the document overload: it closes the first open queue of this type for
        /// the order and commits immediately.
        /// </summary>
        public void MarkSpecificQCompleteIfNeeded(Order order, QueueItemType type)
        {
            var queue = _queueRepository.ByFilter(x => x.OrderId == order.Id && x.QueueType == (int)type && !x.CompleteDate.HasValue).FirstOrDefault();
            if (queue != null)
            {
                queue.CompleteDate = _globalRepository.GetCurrentDateTime().GetValueOrDefault();
                _queueRepository.Modify(queue);
                _queueRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }

        public void SendbelmeTroEmails(Order order)
        {
            // The notification type is 0 when the order has a record date, 1 when it is suspended
            // but not recorded, and -1 otherwise. A record date takes precedence over suspension.
            int notificationType = -1;
            if (order.HasRecordDate())
                notificationType = 0;
            else if (order.IsSuspended)
                notificationType = 1;
            SendEmailsForOrderSubscriptions(order, notificationType);
        }
        
        public void PutOrderInQIfNeeded(Order order, QueueItemType type)
        {
            // Unlike the document helper, this counts both completed and open queues. Once any
            // queue of this type has existed for the order, no new one is created.
            if (_queueRepository.GetFilteredElements(x => x.OrderId == order.Id && x.QueueType == (int)type).Count() == 0)
            {
                var queue = Queue.CreateNew();
                queue.QueueType = (int)type;

                queue.Description = order.Id.ToString();
                queue.OrderId = order.Id;

                Agent agent = null;
                // The agent is looked up in Agents only when the order has an AgentId above 0.
                if (order.AgentId.GetValueOrDefault() > 0)
                    agent = Agents.FirstOrDefault(t => t.Id == order.AgentId.GetValueOrDefault());

                // When the setting flag is on and the agent code matches the configured agent code
                // (trimmed and lower-cased), the new queue starts on hold. Its hold time is the
                // local DateTime.Now, not the repository time.
                if (Setting.BelmeTroFileFormatDorvovel)
                    if (agent?.Code.NullSafeTrimToLower() == Setting.BelmeTroFileAgentCode.NullSafeTrimToLower())
                    {
                        queue.Hold = true;
                        queue.HoldDate = DateTime.Now;
                        queue.HoldId = _connection.UserID;
                        queue.Comment = "Waiting for Merge...";
                    }

                // The queue is added straight to the repository and committed here, not attached
                // to a document's queue list.
                _queueRepository.Add(queue);
                _queueRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }
        #endregion
    }
}
