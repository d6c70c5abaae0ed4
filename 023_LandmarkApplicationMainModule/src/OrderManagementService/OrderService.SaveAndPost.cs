/*
 * Saves and posts orders and their documents, and applies accounting-link records to refunds and
 * check requests, through repositories whose unit of work is committed after each change.
 * PostOrder runs a fixed sequence: it adds child documents, saves through SaveOrder, assigns
 * sequence numbers, stamps images, updates queue rows, marks the order POSTED and saves again.
 * SaveOrder and SaveDocumentImages switch the order repository's PauseUOW flag between commits, so
 * that flag is state shared across calls. Location, user preferences and refund approval levels
 * are read on first use and kept in fields. Document split, join and previous-document lookups go
 * through one dispatcher.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Domain.MainModule;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Annotate;
using Entities = Landmark.Domain.MainModule.Entities;
using Serializer = Landmark.Infrastructure.CrossCutting.Utility.Serializer;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        /// <summary>
        /// Any exception is caught and stored on the link as ProcessError and ProcessErrorText
        /// instead of being rethrown. Commits made before the failure, such as a saved check
        /// request, stay in place. Processed is set only when every step succeeds.
        /// </summary>
        private void ProcessAccountingLink(AccountingLink link)
        {
            try
            {
                Refund refund = null;
                CheckRequest chkreq = null;
                // Void and Number links must resolve a refund, and also its check request when the
                // refund is of check-request type. A missing match throws, so the link ends up
                // flagged with an error. Comment links skip all lookups, which leaves refund and
                // chkreq null.
                if (link.LinkType != AccountingLinkType.Comment)
                {
                    refund = _refundRepository.ById((int)link.CheckId.GetValueOrDefault());
                    if (refund == null || refund.Id == 0)
                    {
                        throw new Exception(String.Format("AccountingLink.CheckId = {0} : No Match Found in Refund.Id", link.CheckId));
                    }
                    if (refund.IsCheckRequestType)
                    {
                        chkreq = _checkrequestRepository.ById((int)refund.CheckRequestId.GetValueOrDefault());
                        if (chkreq == null || chkreq.Id == 0)
                        {
                            throw new Exception(String.Format("Refund.CheckRequestId = {0} : No Match Found in CheckRequest.Id", refund.CheckRequestId.GetValueOrDefault()));
                        }
                    }
                    WriteToAccountingLinkLog(String.Format("CheckToProcessAccountingLinks: Check Info - LinkId={0}, ReceiptID={1}, OrderId={2}, CheckRequestId={3},  CheckName={4}, Amount={5}",
                                                link.Id,
                                                refund.ReceiptId.GetValueOrDefault(),
                                                refund.OrderId.GetValueOrDefault(),
                                                refund.CheckRequestId.GetValueOrDefault(),
                                                refund.CheckName,
                                                refund.RefundAmount.GetValueOrDefault().ToString("c"))
                                        );

                }
                switch (link.LinkType)
                {
                    case AccountingLinkType.Void:
                        #region

                        // A check-request refund is voided by posting the order's receipt with the
                        // CancelCheckRequest operation. ForceVoidByPassChecks is set, so the
                        // receipt save runs with its usual checks bypassed. A plain check is
                        // voided on the refund itself using the cached approval levels.
                        if (refund.IsCheckRequestType)
                        {
                            //Void Check Request
                            chkreq = LoadCheckRequest(chkreq);

                            // The parameters carry a single order, loaded by the check request's
                            // OrderId, and the first receipt linked to that order.
                            // GetReceiptForOrder returns null if there is none.
                            ReceiptPostParams receiptPostParams = new ReceiptPostParams();
                            receiptPostParams.Location = GetUserLocationPreference();
                            List<Order> orders = new List<Order>();
                            Entities.Order order = GetOrder(chkreq.OrderId.GetValueOrDefault());
                            orders.Add(order);
                            receiptPostParams.Orders = orders;
                            receiptPostParams.Order.DataInGoodState = true;

                            receiptPostParams.Receipt = GetReceiptForOrder(order);
                            receiptPostParams.LoggedInUser = _connection.UserID;
                            receiptPostParams.CheckRequest = chkreq;
                            receiptPostParams.GLOperation = ReceiptGLOperation.CancelCheckRequest;
                            receiptPostParams.ForceVoidByPassChecks = true;

                            SaveOrderReceipt(receiptPostParams);
                        }

                        else
                        {
                            //Void Check
                            refund.ProcessVoid(RefundApprovalLevels, DateTime.Now, _connection.UserID);
                            _refundRepository.Modify(refund);
                            _refundRepository.UnitOfWork.CommitAndRefreshChanges();
                        }

                        WriteToAccountingLinkLog(string.Format("CheckToProcessAccountingLinks: LinkId={0} : VOIDED CHECK", link.Id));

                        #endregion
                        break;

                    case AccountingLinkType.Number:
                        #region

                        // The check request keeps the link's check number as text. The refund
                        // stores it as a long, so a number that does not parse, such as "A123", is
                        // saved as 0.
                        if (refund.IsCheckRequestType)
                        {
                            chkreq.CheckNumber = link.CheckNumber;
                            chkreq.CheckDate = link.CheckIssueDate;
                            _checkrequestRepository.Modify(chkreq);
                            _checkrequestRepository.UnitOfWork.CommitAndRefreshChanges();
                        }

                        long checkno = 0;
                        long.TryParse(link.CheckNumber, out checkno);
                        refund.CheckNumber = checkno;
                        refund.CheckPrintDate = link.CheckIssueDate;
                        _refundRepository.Modify(refund);
                        _refundRepository.UnitOfWork.CommitAndRefreshChanges();

                        WriteToAccountingLinkLog(string.Format("CheckToProcessAccountingLinks: LinkId={0} : Updated CHECK Number({1}) and Date({2})", link.Id, link.CheckNumber, link.CheckIssueDate.GetValueOrDefault().ToString("MM/dd/yyyy")));
                        #endregion
                        break;

                    case AccountingLinkType.Comment:
                        #region

                        WriteToAccountingLinkLog(string.Format("CheckToProcessAccountingLinks: LinkId={0} : Comment Only ({1})", link.Id, link.VoidReason));
                        #endregion
                        break;
                }

                // Reached only when the switch finished without throwing. Marking the link
                // processed and committing is the last step.
                link.Processed = true;
                _accountingLinkRepository.Modify(link);
                _accountingLinkRepository.UnitOfWork.CommitAndRefreshChanges();

            }
            catch (Exception ex)
            {
                link.ProcessError = true;
                link.ProcessErrorText = ex.ToString();
                _accountingLinkRepository.Modify(link);
                _accountingLinkRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }
        /// <summary>
        /// The field cache is returned first. Otherwise the preference keyed by the machine name
        /// plus "|Location" is read. When that is empty and exactly one location exists, that
        /// location is saved as the preference and returned, but it is not stored in the field.
        /// With several locations and no preference, the empty value is returned.
        /// </summary>
        public string GetUserLocationPreference()
        {
            if (!_userLocationPreference.IsEmpty())
                return _userLocationPreference;

            string  locationfromComputerName = Setting.GetPreference(Serializer.OSInfo.OSVersionInfo.ComputerName() + "|Location");
            if (locationfromComputerName.IsEmpty()) //If Location has not been set, and there is only ONE location, default to that
            {
                if (Setting.Locations().Count == 1)
                {
                    locationfromComputerName = Setting.Locations()[0];
                    _rightsService.SaveUserPreference(Serializer.OSInfo.OSVersionInfo.ComputerName() + "|Location", locationfromComputerName);
                }
            }
            else
            {
                _userLocationPreference = locationfromComputerName;
            }

            
            return locationfromComputerName;
        }
        /// <summary>
        /// The retriever is built once from the logged-in user's preferences on first access. Later
        /// calls reuse that same snapshot.
        /// </summary>
        public Entities.UserPreference.Retriever GetUserPreferenceValue
        {
            get
            {
                if (_userPrefRetriever == null)
                {
                    _userPrefRetriever = new Entities.UserPreference.Retriever(_rightsService.GetLoggedInUserPreferences());
                }

                return _userPrefRetriever;
            }
        }
        /// <summary>
        /// Loaded from GetRefundApprovalLevels on first use, then reused for every later void
        /// within this service instance.
        /// </summary>
        private List<Entities.RefundApprovalLevel> RefundApprovalLevels
        {
            get
            {
                if (_refundApprovalLevels == null)
                    _refundApprovalLevels = GetRefundApprovalLevels();
                return _refundApprovalLevels;
            }
        }
        /// <summary>
        /// Throws when the stored check request number for cr's Id is already above zero, so a
        /// number is never assigned twice. A null cr is looked up with Id 0. The trace label
        /// written first is "ReceiptNumberCheck".
        /// </summary>
        public void CheckRequestNumberCheck(CheckRequest cr)
        {
            TraceLogging.LogInfo("ReceiptNumberCheck");
            long checkRequestNumber = _recentOrderRepository.GetCheckRequestNumber(cr?.Id ?? 0);
            if (checkRequestNumber > 0)
            {
                TraceLogging.LogInfo(String.Format("Attempting to Assign Check Request Number when it is not Zero: {0}", checkRequestNumber));
                throw new Exception("Attempting to Assign Check Request Number when it is not Zero.");
            }
        }

        [Obsolete("Use GetReceiptForOrder(long) instead.")]
        public Receipt GetReceiptForOrder(Order order)
        {
            if (order == null)
                return null;

            if (order.Id == 0)
                return null;

            List<ReceiptForOrder> lst = _receiptsForOrderRepository.GetReceiptsForOrder(order.Id);
            if (lst == null || lst.Count == 0)
                return null;

            long recpid = lst[0].ReceiptID;
            if (recpid == 0)
                return null;

            Receipt receipt = _receiptRepository.ById((int)recpid);
            return receipt;
        }
        /// <summary>
        /// Follows the same rules as the Order overload. The receipt is loaded through the
        /// transactional repository call when either the instance flag _transactionReceiptOrder or
        /// the transaction argument is set.
        /// </summary>
        public Receipt GetReceiptForOrder(long orderId, bool transaction = false)
        {
            if (orderId == 0)
                return null;

            List<ReceiptForOrder> lst = _receiptsForOrderRepository.GetReceiptsForOrder(orderId);
            if (lst == null || lst.Count == 0)
                return null;

            long recpid = lst[0].ReceiptID;
            if (recpid == 0)
                return null;

            if (_transactionReceiptOrder || transaction)
                return _receiptsForOrderRepository.ByIdWithTransaction(recpid);
            return _receiptRepository.ById((int)recpid);
        }

        public Order GetNewOrder()
        {
            var order = Order.CreateNew();
            return order;
        }
        /// <summary>
        /// Dates below the code's 1753 cutoff, such as DateTime.MinValue, are cleared to null on
        /// every document before the order is added or modified. The order is committed before
        /// images are saved. skipImageSave lets PostOrder defer image writes.
        /// </summary>
        private Order SaveOrder(Order order, bool skipImageSave = false)
        {
            TraceLogging.LogInfo("SaveOrder", order);
            foreach (Document doc in order.Documents)
            {
                if (doc.AcknowledgementDate != null)
                {
                    if (doc.AcknowledgementDate < new DateTime(1753, 1, 1))
                    {
                        doc.AcknowledgementDate = null;
                    }
                }
                if (doc.FilingDate != null)
                {
                    if (doc.FilingDate < new DateTime(1753, 1, 1))
                    {
                        doc.FilingDate = null;
                    }
                }
            }
            if (order.IsTransient()) //New Order
            {
                _orderRepository.Add(order);
                _orderRepository.UnitOfWork.CommitAndRefreshChanges();
            }
            else
            {
                _orderRepository.Modify(order);
                _orderRepository.UnitOfWork.CommitAndRefreshChanges();
            }
            // SaveDocumentImages leaves PauseUOW set to true. Only an order flagged
            // UnPauseUOWAndFullySaveOrder turns the pause off here and commits again.
            if (!skipImageSave)
            {
                SaveDocumentImages(order);
            }
            if (order.UnPauseUOWAndFullySaveOrder)
            {
                _orderRepository.PauseUOW = false;
                _orderRepository.UnitOfWork.CommitAndRefreshChanges();
            }

            return order;
        }
        public void ClearBelmeTroQueueHold(long orderId)
        {
            _belmeTroRepository.ClearBelmeTroQueueHold(orderId);
        }
        public Order SaveOrder(Order order)
        {
            return SaveOrder(order, false);
        }
        /// <summary>
        /// Applies the same date cutoff as SaveOrder, then adds or modifies the document and
        /// commits. The total amount is then saved with a flag that is true when RecordDate is set.
        /// Search documents and child documents get no image save.
        /// </summary>
        public Document SaveDocument(Document doc)
        {
            if (doc.AcknowledgementDate != null)
            {
                if (doc.AcknowledgementDate < new DateTime(1753, 1, 1))
                {
                    doc.AcknowledgementDate = null;
                }
            }
            if (doc.FilingDate != null)
            {
                if (doc.FilingDate < new DateTime(1753, 1, 1))
                {
                    doc.FilingDate = null;
                }
            }
            if (doc.IsTransient())
            {
                _documentRepository.Add(doc);
                _documentRepository.UnitOfWork.CommitAndRefreshChanges();
            }
            else
            {
                _documentRepository.Modify(doc);
                _documentRepository.UnitOfWork.CommitAndRefreshChanges();
            }

            SaveTotalAmountAfterVerifyForDocument(doc, doc.RecordDate != null);

            if (!doc.IsASearchDoc && !doc.IsChildDoc)
            {
                SaveDocumentImage(doc);
            }
            return doc;
        }
        /// <summary>
        /// The pause is turned off for one commit that flushes pending order changes. It is then
        /// turned back on before each eligible document image is saved. The loop walks a copied
        /// list, so changes to order.Documents while saving do not disturb the iteration.
        /// </summary>
        private void SaveDocumentImages(Order order)
        {
            TraceLogging.LogInfo("SaveDocumentImages", order);
            _orderRepository.PauseUOW = false;
            _orderRepository.UnitOfWork.CommitAndRefreshChanges();

            _orderRepository.PauseUOW = true;
            var docList = order.Documents.ToList();
            foreach (Document doc in docList)
            {
                if (!doc.IsASearchDoc && !doc.IsChildDoc)
                {
                    SaveDocumentImage(doc);
                }
            }
            docList.Clear();
            docList = null;
        }
        /// <summary>
        /// Any action other than Split, Join or LookupPrev returns the parameters unchanged.
        /// </summary>
        public SplitJoinDocParams SplitorJoinDoc(SplitJoinDocParams parms)
        {
            switch (parms.SplitJoinAction)
            {
                case SplitJoinDocAction.Split:
                    return SplitDoc(parms);
                case SplitJoinDocAction.Join:
                    return JoinDoc(parms);
                case SplitJoinDocAction.LookupPrev:
                    return LookupPrevDoc(parms);
                default:
                    return parms;
            }
        }
        /// <summary>
        /// The new document joins the first document's order when that order loads; otherwise it is
        /// created standalone. Record, type, book, status, index, verify and location fields are
        /// copied from Doc1. Every work-stage date and user (scan, prep, image QC, return) is set
        /// to Doc1's RecordDate and RecordByUserId.
        /// </summary>
        private SplitJoinDocParams SplitDoc(SplitJoinDocParams parms)
        {
            Document doc2;
            var doc1Order = GetOrder(parms.Doc1.OrderId);

            if (doc1Order != null)
            {
                doc2 = doc1Order.AddDocument();
            }
            else
            {
                doc2 = Document.CreateNew();
            }

            doc2.RecordDate = parms.Doc1.RecordDate;
            doc2.RecordByUserId = parms.Doc1.RecordByUserId;
            doc2.ClerkFileNumber = parms.Doc1.ClerkFileNumber;

            doc2.DocumentTypeId = parms.Doc1.DocumentTypeId;
            doc2.BookType = parms.Doc1.BookType;
            doc2.Status = parms.Doc1.Status;

            doc2.BookNumber = parms.Doc1.BookNumber;
            doc2.PageNumber = parms.Doc1.PageNumber;
            // Counts Doc1's normal images whose sequence is at least PageToSplitOn. For example,
            // with sequences 1 to 5 and PageToSplitOn 3, images 3, 4 and 5 give a PageCount of 3.
            doc2.PageCount = parms.Doc1.NormalImages.Count(t => t.ImageSequence.GetValueOrDefault() >= parms.PageToSplitOn);

            int count = 0;
            // Walks all of Doc1's images in sequence order and takes the page number of the image
            // in position PageToSplitOn + 1. With PageToSplitOn 3 that is the fourth image. If
            // there are fewer images, doc2 keeps Doc1's page number.
            foreach (DocumentImage img in parms.Doc1.DocumentImages.OrderBy(t => t.ImageSequence.GetValueOrDefault()))
            {
                count++;
                if (count == parms.PageToSplitOn + 1)
                {
                    doc2.PageNumber = img.PageNumber;
                    break;
                }
            }

            doc2.FilingDate = parms.Doc1.FilingDate;
            doc2.BroadCastBookPageChange();

            doc2.IndexByUserId = parms.Doc1.IndexByUserId;
            doc2.IndexDate = parms.Doc1.IndexDate;
            doc2.VerifyByUserId = parms.Doc1.VerifyByUserId;
            doc2.VerifyDate = parms.Doc1.VerifyDate;

            doc2.IndexStatus = parms.Doc1.IndexStatus;

            doc2.ScanDate = parms.Doc1.RecordDate;
            doc2.ScanByUserId = parms.Doc1.RecordByUserId;
            doc2.PrepByDate = parms.Doc1.RecordDate;
            doc2.PrepByUserId = parms.Doc1.RecordByUserId;
            doc2.ImageQCDate = parms.Doc1.RecordDate;
            doc2.ImageQCByUserId = parms.Doc1.RecordByUserId;
            doc2.ReturnDate = parms.Doc1.RecordDate;
            doc2.ReturnByUserId = parms.Doc1.RecordByUserId;

            doc2.BackPostIndexLocation = parms.Doc1.BackPostIndexLocation;
            doc2.BackPostVerifyLocation = parms.Doc1.BackPostVerifyLocation;
            doc2.CashierLocation = parms.Doc1.CashierLocation;
            doc2.DeferredLocation = parms.Doc1.DeferredLocation;
            doc2.ElectronicRequestLocation = parms.Doc1.ElectronicRequestLocation;
            doc2.BelmeTroLocation = parms.Doc1.BelmeTroLocation;
            doc2.FullServiceLocation = parms.Doc1.FullServiceLocation;
            doc2.ImageQCLocation = parms.Doc1.ImageQCLocation;
            doc2.IndexLocation = parms.Doc1.IndexLocation;
            doc2.MarriageLocation = parms.Doc1.MarriageLocation;
            doc2.PaperRequestLocation = parms.Doc1.PaperRequestLocation;
            doc2.PassportLocation = parms.Doc1.PassportLocation;
            doc2.PrepLocation = parms.Doc1.PrepLocation;
            doc2.ReturnLocation = parms.Doc1.ReturnLocation;
            doc2.ScanLocation = parms.Doc1.ScanLocation;
            doc2.VerifyLocation = parms.Doc1.VerifyLocation;

            // doc2 is saved first so it has an identity before the repository split receives it as
            // Doc2. The order location is looked up only for an order that exists and has a
            // positive Id.
            SaveDocument(doc2);

            parms.Doc2 = doc2;
            _orderRepository.SplitDoc(parms);

            if (doc1Order != null && doc1Order.Id > 0)
            {
                parms.OrderLocation = _orderRepository.GerOrderLocation(doc1Order.Id);
            }

            return parms;
        }
        private SplitJoinDocParams JoinDoc(SplitJoinDocParams parms)
        {
            _orderRepository.JoinDoc(parms);
            return parms;
        }
        private SplitJoinDocParams LookupPrevDoc(SplitJoinDocParams parms)
        {
            parms.PrevDocID = _orderRepository.GetPrevDocument(parms);
            return parms;
        }
        /// <summary>
        /// An order that is already posted returns unchanged, unless assignCFNSAfterPost is set or
        /// a patch post applies. A patch post needs the setting that allows multi-title documents
        /// after post, plus unposted multi-title documents on the order. skipStamping also skips
        /// the image save inside SaveOrder.
        /// </summary>
        public Order PostOrder(Domain.MainModule.Entities.Order order, bool skipStamping = false, bool assignCFNSAfterPost = false, string location = null)
        {
            Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("PostOrder", order);

            bool forPatchPost = order.IsPosted() && Setting.AllowAddingMultiTitleDocsAfterPost && order.HasUnPostedMultiTitleDocs();
            if (order.IsPosted() && !forPatchPost && !assignCFNSAfterPost)
                return order;

            #region Child Documents

            ProcessChildDocuments(order);
            #endregion

            #region Save Order
            SaveOrder(order, skipStamping);
            // Sequence numbers are assigned after the first save, so child documents added just
            // above are saved and numbered together with the rest.
            AssignSequenceNumbers(order, assignCFNSAfterPost, location, false);


            #endregion

            #region Image Stamping

            if (!skipStamping)
            {
                StampAllDocumentImages(order);
            }

            #endregion

            #region Queue Updates if Not Centralized

            ProcessDocsForQ(order);

            // The status is set before the final SaveOrder so that save persists it. The queue
            // update uses the repository's current time, not the local clock.
            order.Status = "POSTED";
            if (!order.Process.IsCentralizedWorkflow)
            {
                DateTime? currDate = _globalRepository.GetCurrentDateTime();
                // For non-centralized workflows, every queue row for this order gets that
                // completion time, and they are committed together in one commit.
                var queueOrder = _queueRepository.ByFilter(x => x.OrderId == order.Id);
                foreach (var o in queueOrder)
                {
                    o.CompleteDate = currDate;
                    _queueRepository.Modify(o);
                }
                _queueRepository.UnitOfWork.CommitAndRefreshChanges();
            }

            #endregion

            SaveOrder(order, skipStamping);
            return order;
        }
        /// <summary>
        /// Documents are grouped by non-blank DeedSVQShare, and the HashSet makes each group run
        /// once. In each group the source is the first non-search document with a FilingDate. The
        /// targets are the other deed-type documents in the group. Nothing happens when there is no
        /// source or no target, or when any target already has IsTransferTaxSVQShare set.
        /// </summary>
        private void HandleDeedSVQShare(Order order)
        {
            HashSet<string> deedShares = new HashSet<string>();
            foreach (Document deed in order.Documents.Where(ro => !string.IsNullOrWhiteSpace(ro.DeedSVQShare)))
            {
                if (!deedShares.Contains(deed.DeedSVQShare))
                {
                    deedShares.Add(deed.DeedSVQShare);
                    Document foundDoc = order.Documents.FirstOrDefault(ro =>
                        !ro.IsASearchDoc && ro.FilingDate != null && ro.DeedSVQShare == deed.DeedSVQShare);
                    var matchingDeeds = order.Documents.Where(
                        ro => ro != foundDoc && ro.DocType.IsDeed() && ro.DeedSVQShare == deed.DeedSVQShare);
                    if (foundDoc != null && matchingDeeds.Count() != 0)
                    {
                        bool isTransAllocTaxSVQShare = matchingDeeds.Any(ro => ro.IsTransferTaxSVQShare);
                        if (!isTransAllocTaxSVQShare)
                        {
                            DocumentImageSaveProps saveProps = new DocumentImageSaveProps(this.Setting.Prefs);
                            //set tt fields
                            foreach (Document toProcess in matchingDeeds)
                            {
                                toProcess.TransferTaxNumber = foundDoc.TransferTaxNumber;
                                toProcess.TransferFormPageCount = foundDoc.TransferFormPageCount;
                            }
                            int decInc = 0; //increment to ADD to the DocumentImageSequence 
                            //add tt images
                            foreach (DocumentImage origTTImg in foundDoc.TransferFormImages.ToList().OrderBy(t => t.ImageSequence))
                            {
                                // For each source transfer-form image and each target deed, clones
                                // of all source transfer-form images are added to the target for
                                // the duration of the stamp. The source image briefly takes the
                                // target's book, page and clerk file number, and is then restored.
                                // The temporary clones are removed afterwards.
                                foreach (Document toProcess in matchingDeeds)
                                {
                                    List<DocumentImage> holder = new List<DocumentImage>();
                                    foreach (DocumentImage di in foundDoc.TransferFormImages)
                                    {
                                        DocumentImage docImage = new DocumentImage();
                                        docImage.ImageType = DocumentImageType.TransferTaxForm.ToString();
                                        docImage.PageNumber = toProcess.PageNumber;
                                        docImage.BookNumber = toProcess.BookNumber;
                                        docImage.BookType = toProcess.BookType;
                                        docImage.ClerkFileNumber = toProcess.ClerkFileNumber;
                                        docImage.ImageSequence = di.ImageSequence;
                                        toProcess.DocumentImages.Add(docImage); //just add new image onto doc image list
                                        holder.Add(docImage);
                                    }

                                    var pageNumBack = origTTImg.PageNumber;
                                    var bookNumBack = origTTImg.BookNumber;
                                    var bookTypeBack = origTTImg.BookType;
                                    var clerkFileNumBack = origTTImg.ClerkFileNumber;

                                    origTTImg.PageNumber = toProcess.PageNumber;
                                    origTTImg.BookNumber = toProcess.BookNumber;
                                    origTTImg.BookType = toProcess.BookType;
                                    origTTImg.ClerkFileNumber = toProcess.ClerkFileNumber;

                                    // decInc increases once per image and deed pair. For example,
                                    // 2 transfer-form images and 2 target deeds pass offsets 0, 1,
                                    // 2 and 3 alongside the source's image count.
                                    PerformStampOnDocumentImage(order, toProcess, foundDoc.DocumentImages.Count, decInc++, origTTImg);

                                    origTTImg.PageNumber = pageNumBack;
                                    origTTImg.BookNumber = bookNumBack;
                                    origTTImg.BookType = bookTypeBack;
                                    origTTImg.ClerkFileNumber = clerkFileNumBack;


                                    foreach (DocumentImage tmpdi in holder)
                                    {
                                        toProcess.DocumentImages.Remove(tmpdi);
                                    }
                                }
                            }
                            // Only this final step adds the transfer-form images to each target
                            // permanently, as new copies.
                            foreach (Document toProcess in matchingDeeds)
                            {
                                CopyDocumentImages(saveProps, foundDoc.TransferFormImages, toProcess);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// For each document whose type names a child type and that is not excluded from childing,
        /// adds a copy with the type's ChildDocumentTypeId and copied images.
        /// </summary>
        private void ProcessChildDocuments(Order order)
        {
            DocumentImageSaveProps saveProps = new DocumentImageSaveProps(Setting.Prefs);
            // New documents are collected first and added after the loop, because the loop
            // enumerates order.Documents and adding to it while enumerating would change the
            // collection mid-iteration.
            List<Document> docsToAdd = new List<Document>();
            // Sequences start at GetNextDocumentSequenceNumber(); for example, if that
            // returns 5, the children are numbered 5, 6 and so on.
            int nextDocSeq = order.GetNextDocumentSequenceNumber();
            foreach (Document docToChild in order.Documents.Where(t => t.DocumentChildExcluded == false && HasChildDocumentType(t)))
            {
                // Throws KeyNotFoundException if the type is missing.
                var docTypeDetails = DocumentTypesDictionary[docToChild.DocumentTypeId];

                Document newDoc = Document.CreateNew();
                Document.CreateACopyOfSource(docToChild, newDoc, Setting.UseBulkOperations);
                newDoc.IsACopy = false;
                newDoc.DocumentSequence = nextDocSeq++;

                newDoc.DocumentTypeId = docTypeDetails.ChildDocumentTypeId.GetValueOrDefault();
                // Both the id and the DocType come from the parent type's ChildDocumentTypeId. A
                // null id becomes 0 and is looked up as the key 0.
                newDoc.DocType = DocumentTypesDictionary[docTypeDetails.ChildDocumentTypeId.GetValueOrDefault()];

                CopyDocumentImages(saveProps, docToChild.DocumentImages, newDoc);

                docsToAdd.Add(newDoc);
            }
            foreach (Document newDoc in docsToAdd)
            {
                order.Documents.Add(newDoc);
            }
        }
        /// <summary>
        /// Each clone is marked Added with Id 0 so it is stored as a new row. Its bytes are
        /// reloaded from the source through GetImage. The path and share are cleared, so the image
        /// is written anew rather than pointing at the source's file.
        /// </summary>
        private void CopyDocumentImages(DocumentImageSaveProps saveProps, IEnumerable<DocumentImage> docImages, Document copyDoc)
        {
            foreach (DocumentImage di in docImages)
            {
                DocumentImage newDocImageGen = di.GetClone();
                newDocImageGen.ChangeTracker.State = ObjectState.Added;
                newDocImageGen.Id = 0;
                newDocImageGen.SetImageBytes(GetImage(di), saveProps);
                newDocImageGen.ImagePath = null;
                newDocImageGen.ImageShare = null;

                newDocImageGen.IsImageDirty = true;
                newDocImageGen.Dirty = true;

                // The clone takes the target document's book type, book number, page number and
                // clerk file number. This holds even when these differ from the source image.
                newDocImageGen.BookType = copyDoc.BookType;
                newDocImageGen.BookNumber = copyDoc.BookNumber;
                newDocImageGen.PageNumber = copyDoc.PageNumber;
                newDocImageGen.ClerkFileNumber = copyDoc.ClerkFileNumber;

                copyDoc.DocumentImages.Add(newDocImageGen);
            }
        }
    }
}
