/*
 * Builds and sends HTML order-notification emails, checks whether document images exist, creates
 * escrow-paid export orders, moves documents between orders, reassigns closeout locations, and
 * runs the staged save of an order with its receipt. SaveOrderReceipt is the central path. It
 * either hands online-portal payments straight to card processing, or logs, calculates fees,
 * charges cards, assigns sequence numbers, posts, stamps images and then calls AfterStamp, which
 * commits and routes the order into workflow queues. AddExportPaymentOrder builds a one-document
 * order and calls SaveOrder, SaveOrderReceipt, SaveReceipt and PostOrder in that order. The
 * export-document builder and the main SaveOrderReceipt path both call InitFeeCalculationClass
 * before their fee work.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Web;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.EMail;
using FENRIZA.Domain.Core;
using EMail = Landmark.Infrastructure.CrossCutting.Utility.EMail;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        /// <summary>
        /// Emails every subscriber of the order. Type 0 builds a recorded-documents summary and
        /// type 1 builds a suspense summary; any other non-negative type sends only the email
        /// type's body. The email type is the one whose Category equals type + 5, so type 0 looks
        /// up category 5 and type 1 looks up category 6. Nothing is sent when no such email type
        /// exists or the order has no subscriptions.
        /// </summary>
        private void SendEmailsForOrderSubscriptions(Order order, int type)
        {
            // A negative type returns before any repository query runs.
            if (type < 0)
            {
                return;
            }

            List<OrderEmailSubscription> orderEmailSubscriptions =
                _orderEmailSubscriptionRepository.GetFilteredElements(x => x.OrderId == order.Id).ToList();
            EmailType emailType =
                _emailTypeRepository.GetFilteredElements(x => x.Category == (type + 5)).FirstOrDefault();

            // SMTP settings are read once and reused for every subscriber's email.
            EMail.SMTPSettings socket = this.Setting.GetSMTPSettings();

            if (emailType != null && orderEmailSubscriptions.Count > 0)
            {
                // The receipt is loaded once, outside the loop, and only the type 0 message uses
                // it.
                Receipt receipt = GetReceiptForOrder(order.Id);

                foreach (OrderEmailSubscription orderEmailSubscription in orderEmailSubscriptions)
                {
                    // The message and the row counter are reset for each subscriber, so every
                    // email numbers its table rows from 1.
                    string message = "";
                    int count = 1;

                    switch (type)
                    {
                        case 0:
                            message += $"<div><b>TRANSACTION NUMBER:</b> {order.Id}</div>";
                            message += $"<div><b>RECEIPT NUMBER:</b> {receipt.ReceiptNumber}</div>";
                            // Date and time use the current culture's short patterns.
                            message += "<div><b>CASHIER DATE:</b> " + receipt.CashierDate.Value.ToShortDateString() +
                                       " " +
                                       receipt.CashierDate.Value.ToShortTimeString() + "</div>";
                            // TotalPayments is formatted with the "C" currency format of the
                            // current culture.
                            message += "<div><b>TOTAL FEES:</b> " + receipt.TotalPayments().ToString("C") + "</div>";
                            message += "<br />";

                            // Agent name and address fields are HTML-encoded before they are
                            // placed in the message.
                            message += "<div><b>AGENT NAME:</b> " + HttpUtility.HtmlEncode(order.ContactName) + "</div>";
                            // When Address2 is blank its line is omitted, so the address block
                            // shows two lines instead of three.
                            string address2 = string.IsNullOrWhiteSpace(order.Address2)
                                ? ""
                                : "<div>" + HttpUtility.HtmlEncode(order.Address2) + "</div>";
                            message += "<div><div style='float: left'><b>AGENT ADDRESS: </b></div><div style='float: left'><div> " +
                                       HttpUtility.HtmlEncode(order.Address1) + "</div>" + address2 + "<div>" + HttpUtility.HtmlEncode(order.City) + ", " +
                                       HttpUtility.HtmlEncode(order.State) + " " + HttpUtility.HtmlEncode(order.Zip) +
                                       "</div></div><div style='clear: both'></div>";
                            message += "<br />";

                            // Only recorded documents are listed. The query is deferred, so
                            // count++ runs when string.Join enumerates it, numbering rows 1, 2, 3
                            // in document order.
                            IEnumerable<string> recordedDocuments = order.Documents.Where(x => x.IsRecorded())
                                .Select(x => $"<tr><td>{count++}</td><td>{HttpUtility.HtmlEncode(x.TheDocTypeDescription)}</td><td>{HttpUtility.HtmlEncode(x.ClerkFileNumber)}</td><td>{x.RecordDate.Value.ToShortDateString()} {x.RecordDate.Value.ToShortTimeString()}</td>");

                            // The third column header comes from the configured instrument-number
                            // label, upper-cased.
                            message += $"<table><thead><tr><th><b>#</b></th><th><b>DOCUMENT TYPE</b></th><th><b>{this.Setting.GetInstrumentNumberLabel().ToUpper()}</b></th><th><b>RECORD DATE</b></th></tr></thead><tbody>{string.Join("", recordedDocuments)}</tbody></table>";
                            break;
                        case 1:
                            message += $"<div><b>TRANSACTION NUMBER:</b> {order.Id}</div>";

                            message += "<br />";

                            message += "<div><b>AGENT NAME:</b> " + HttpUtility.HtmlEncode(order.ContactName) + "</div>";
                            // address2 was declared in case 0 but shares the switch block's scope,
                            // so case 1 assigns it instead of declaring it again.
                            address2 = string.IsNullOrWhiteSpace(order.Address2)
                                ? ""
                                : "<div>" + HttpUtility.HtmlEncode(order.Address2) + "</div>";
                            message += "<div><div style='float: left'><b>AGENT ADDRESS: </b></div><div style='float: left'><div>" +
                                       HttpUtility.HtmlEncode(order.Address1) + "</div>" + address2 + "<div>" + HttpUtility.HtmlEncode(order.City) + ", " +
                                       HttpUtility.HtmlEncode(order.State) + " " + HttpUtility.HtmlEncode(order.Zip) +
                                       "</div></div><div style='clear: both'></div>";
                            message += "<br />";

                            // Every document of the order gets a row, not only suspended ones.
                            // Each row collects the order's suspenses whose DocumentId matches the
                            // document, one div per reason, with "Suspended" in place of a blank
                            // reason. For example, reasons "Missing page" and "" produce two divs,
                            // "Missing page" and "Suspended". A document with no matching suspense
                            // also shows "Suspended".
                            IEnumerable<string> suspendedDocuments = order.Documents.Select(x =>
                            {
                                // GetValueOrDefault turns a null DocumentId into 0, so a suspense
                                // with no document matches only a document whose Id is 0.
                                string reasonDivs = string.Join("", order.Suspenses.Where(y => (y.DocumentId.GetValueOrDefault() == x.Id))
                                    .Select(y => ($"<div>" + (string.IsNullOrWhiteSpace(y.Reason) ? "Suspended" : HttpUtility.HtmlEncode(y.Reason)) + $"</div>")));
                                string susText = string.IsNullOrWhiteSpace(reasonDivs) ? "Suspended" : reasonDivs;
                                return $"<tr><td>{(count++)}</td><td>{HttpUtility.HtmlEncode(x.TheDocTypeDescription)}</td><td>{susText}</td>";
                            });

                            message += $"<table><thead><tr><th><b>#</b></th><th><b>DOCUMENT TYPE</b></th><th><b>SUSPENSE REASON</b></th></tr></thead><tbody>{string.Join("", suspendedDocuments)}</tbody></table>";
                            break;
                    }

                    // The email type's body is appended after the summary for every type,
                    // including types with no summary.
                    message += "<br /><div>" + emailType.Body + "</div>";

                    // One email goes out per subscription row, so an address subscribed twice
                    // receives two emails.
                    EmailClient.SendEmail(orderEmailSubscription.EmailAddress, null, emailType.Subject, message, socket);
                }
            }
        }

        /// <summary>
        /// Uses only the first image row found for the document and returns false when the document
        /// has none.
        /// </summary>
        public bool ImageExist(long documentId)
        {
            bool imageExist = false;

            DocumentImage documentImage =
                this._documentImageRepository.GetFilteredElements(x => (x.DocumentId == documentId))
                    .FirstOrDefault();
            if (documentImage != null)
            {
                imageExist = this.ImageExist(documentImage);
            }

            return imageExist;
        }

        /// <summary>
        /// Stored bytes take priority. Otherwise the share and path are combined and the file is
        /// read through GetFile. Any exception, including one from a null image, is swallowed and
        /// yields false.
        /// </summary>
        public bool ImageExist(DocumentImage docImage)
        {
            bool imageExist = false;
            try
            {
                if (docImage.ImageBytes != null && docImage.ImageBytes.Length > 0)
                {
                    return true;
                }

                // Both the share and the path must be non-blank before a file lookup is tried.
                if (!string.IsNullOrWhiteSpace(docImage.ImageShare) && !string.IsNullOrWhiteSpace(docImage.ImagePath))
                {
                    var file = Path.Combine(docImage.ImageShare, docImage.ImagePath);
                    if (this.GetFile(file, false).Length > 0)
                    {
                        imageExist = true;
                    }
                }
            }
            catch
            {
                // ignored
            }

            return imageExist;
        }

        /// <summary>
        /// Builds an unsaved payment-form document for an export. It returns null when no document
        /// type has ProgramControl "EXPORTPAY", compared after upper-casing. The document count and
        /// the page counts from the export content are stored on the document before UpdateFees, so
        /// any fee amounts based on those counts are calculated from them.
        /// </summary>
        Document GetPaymentDocumentForExportContent(List<ExportContent> exportContent)
        {
            Document doc = null;

            // The same configured document codes are passed to both page counters.
            string[] pTaddocCod = this.Setting.GetPlattDocCodes();
            int exportDocCount = exportContent.Count();
            int exportImagePageCount = ExportContent.GetImagePageCount(exportContent, pTaddocCod);
            int exportLgImagePageCount = ExportContent.GetLargeImagePageCount(exportContent, pTaddocCod);

            DocumentType docType = this._documentTypeRepository.GetFilteredElements(x => (x.ProgramControl.ToUpper() == "EXPORTPAY")).FirstOrDefault();
            if (docType != null)
            {
                doc = Document.CreateNew();
                doc.DocumentTypeId = docType.Id;
                doc.DocType = docType;
                doc.Category = 1; // Payment Form doc

                // Fee calculation must be initialized before the ExportFee lookup below.
                this.InitFeeCalculationClass();

                Fee fee = FeeCalculation.GetFeeByProgramControl("ExportFee");
                FeeCalculation.AddAndCalculateFeeToDocument(fee, doc);

                doc.ExportDocumentCount = exportDocCount;
                doc.ExportImagePageCount = exportImagePageCount;
                doc.ExportLargeImagePageCount = exportLgImagePageCount;

                doc.UpdateFees();
            }

            return doc;
        }

        /// <summary>
        /// Returns the new order id, or 0 in any of these cases: the content is null or empty,
        /// agentId is not positive, no payment document could be built, the agent is not found, or
        /// the agent cannot escrow-pay the document's total fees.
        /// </summary>
        public long AddExportPaymentOrder(List<ExportContent> exportContent, long agentId)
        {
            long orderID = 0;

            if ((exportContent?.Count > 0) && (agentId > 0))
            {
                Document doc = this.GetPaymentDocumentForExportContent(exportContent);

                if (doc != null)
                {
                    Decimal amount = doc.TotalFees();
                    Agent agent = this.GetAgentByID(agentId);

                    // Comparing with true makes a missing agent count as unable to pay.
                    if (agent?.CanEscrowPayForAmount(amount) == true)
                    {
                        // The escrow payment type is matched on ProgramControl "ESCROW", ignoring
                        // case.
                        PaymentType pt = PaymentTypes.FirstOrDefault(x => string.Equals(x.ProgramControl, "ESCROW", StringComparison.CurrentCultureIgnoreCase));

                        ReceiptPostParams p = new ReceiptPostParams();
                        p.GLOperation = ReceiptGLOperation.Posting;
                        // The order comes from the params object, so p.Order refers to this same
                        // order until SaveOrder replaces the local variable.
                        Order order = p.GetNewOrder();

                        order.AgentId = agent.Id;
                        order.AgentId = agent.Id;
                        order.ContactName = agent.AgentName;
                        order.Address1 = agent.Address1;
                        order.Address2 = agent.Address2;
                        order.City = agent.City;
                        order.State = agent.State;
                        order.Zip = agent.Zip;
                        order.WillCall = agent.WillCall;
                        order.AttentionTo = agent.AttentionTo;
                        order.Email = agent.Email;
                        order.Documents.Add(doc);

                        ReceiptPayment receiptPayment = ReceiptPayment.CreateNew();
                        receiptPayment.Payor = agent.AgentName;
                        receiptPayment.PaymentTypeId = pt.Id;
                        receiptPayment.GLNumberId = pt.GLNumberId;
                        // Balance is taken after the document has been added to the order, so the
                        // payment amount reflects that document.
                        receiptPayment.PaymentAmount = p.Balance();

                        // The receipt is created from the saved order, and the payment is attached
                        // to it only after the save.
                        order = this.SaveOrder(p.Order);
                        p.Receipt = Receipt.CreateNew(order);

                        // Add ReceiptPayment
                        p.Receipt.ReceiptPayments.Add(receiptPayment);
                        // Seq is the payment's 1-based position in the receipt's list, so the
                        // single payment here gets 1.
                        receiptPayment.Seq = p.Receipt.ReceiptPayments.Count();

                        // Runs the staged save pipeline first, then persists the receipt and
                        // finally posts the order; the returned order supplies the id.
                        p = this.SaveOrderReceipt(p);
                        p.Receipt = this.SaveReceipt(p.Receipt);

                        order = this.PostOrder(order);
                        orderID = order.Id;
                    }
                }
            }

            return orderID;
        }

        /// <summary>
        /// Gets the ID of the Document with the specified ClerkFileNumber (if any).
        /// </summary>
        /// <param name="cfn"></param>
        /// <returns></returns>
        public long GetDocumentIdByCFN(string cfn)
        {
            // Takes the first match; GetValueOrDefault turns "no match" into 0.
            long? id = this._documentRepository.GetFilteredElements(x => (x.ClerkFileNumber == cfn)).FirstOrDefault()?.Id;

            return id.GetValueOrDefault();
        }

        public IEnumerable<Order> GetOverDueDeferredOrdersForAgent(long agentId)
        {
            return this._orderRepository.GetOverDueDeferredOrdersForAgent(agentId);
        }

        public IEnumerable<Order> GetOrders(List<long> ids)
        {
            return this._orderRepository.GetOrders(ids);
        }

        public IEnumerable<Order> GetSuspendedOrdersForAgent(long agentId)
        {
            return this._orderRepository.GetSuspendedOrdersForAgent(agentId);

        }

        /// <summary>
        /// Appends the documents after the highest sequence already on the target order. For
        /// example, existing sequences 1, 2 and 5 give moved documents 6, 7 and so on. Null
        /// sequences count as 0, and an empty order starts at 1. Numbering follows the repository's
        /// result order, not the order of documentIds, and all changes are committed once at the
        /// end.
        /// </summary>
        public void MoveDocumentsToOrder(List<long> documentIds, long orderId)
        {
            Order newOrder = this._orderRepository.ById((int)orderId);
            int sequence = newOrder.Documents.Count > 0 ? newOrder.Documents.Max(x => x.DocumentSequence.GetValueOrDefault()) + 1 : 1;

            foreach (Document document in this._documentRepository.ByFilter(x => documentIds.Contains(x.Id)).ToList())
            {
                document.OrderId = orderId;
                document.DocumentSequence = sequence;
                this._documentRepository.Modify(document);
                sequence++;
            }

            this._documentRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// Gets an Order by id. This will also get any document and recordparticipant associated with it.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Order ByIdWithDocsAndbelmeTroParticipants(long id)
        {
            return this._orderRepository.ByIdWithDocsAndbelmeTroParticipants(id);
        }

        /// <summary>
        /// Rejects the change when more than one closeout is attached. Otherwise it finds the
        /// closeout for the same cashier and closeout date at the new location, then passes the
        /// order, the location and that closeout id to the repository update.
        /// </summary>
        public void UpdateLocations(long orderId, string location)
        {
            int closeoutCount = this._recentOrderRepository.HowManyCloseoutsAreOnThisOrder(orderId);

            if (closeoutCount > 1)
            {
                // Location should not be updatable in this case!
                throw new Exception("Cannot change location when more than one closeout is attached to this transaction.");
            }

            long closeoutId = 0;

            int ordersUsingCloseout = this._recentOrderRepository.HowManyOrdersUseTheCloseOutforThisOrder(orderId);

            // When other orders share the closeout, the id from GetCloseOutId is always passed on,
            // even if it equals the current one.
            if (ordersUsingCloseout > 1)
            {
                // Moving this order from one closeout to another will spin off a new closeout that will need to be created
                closeoutId = this._recentOrderRepository.GetCloseoutIdForThisOrder(orderId);
                Closeout closeout = this._closeoutRepository.ById((int)closeoutId);
                closeoutId = GetCloseOutId(closeout.CashierUserId.GetValueOrDefault(), closeout.CloseoutDate.GetValueOrDefault(), location);
            }
            else
            {
                // There are no other orders using this closeout
                // We just need to update the closeoutid and location
                closeoutId = this._recentOrderRepository.GetCloseoutIdForThisOrder(orderId);
                Closeout closeout = this._closeoutRepository.ById((int)closeoutId);
                long newCloseOutId = GetCloseOutId(closeout.CashierUserId.GetValueOrDefault(), closeout.CloseoutDate.GetValueOrDefault(), location);

                // For a closeout used by this order alone, 0 is passed when the new location
                // resolves to the same closeout, and the new id is passed otherwise.
                if (newCloseOutId == closeoutId)
                {
                    closeoutId = 0;
                }
                else
                {
                    closeoutId = newCloseOutId;
                }
            }

            this._recentOrderRepository.UpdateLocations(orderId, location, closeoutId);
        }

        /// <summary>
        /// Read-only users get the entity back unchanged, with nothing saved.
        /// </summary>
        public ReceiptPostParams SaveOrderReceipt(ReceiptPostParams entity)
        {
            if (LandmarkConnection.ReadOnlyUser)
            {
                return entity;
            }

            // In the portal branch, only a receipt being posted has its payments processed. The
            // branch returns without logging, fee setup, sequence numbers, posting or stamping.
            if (entity.ExternalCreditCardAction != null) // Online Payment Portal
            {
                if (entity.Receipt != null && entity.GLOperation == ReceiptGLOperation.Posting)
                {
                    // Process Credit Card payments for each offline queues
                    List<ReceiptPayment> cashierPayments =
                        entity.Receipt.ReceiptPayments
                            .Where(x => (((FeeCalculation.IsExternalCreditCard(x.PaymentTypeId) ||
                                          FeeCalculation.IsEMVCreditCard(x.PaymentTypeId)) &&
                                         FeeCalculation.CheckPaymentType(x.PaymentTypeId.GetValueOrDefault(),
                                             "creditonline")) ||
                                        (FeeCalculation.IsExternalCheck(x.PaymentTypeId) &&
                                         FeeCalculation.CheckPaymentType(x.PaymentTypeId.GetValueOrDefault(),
                                             "checkonlineexternal")))).ToList();
                    // The payments kept are external or EMV credit cards whose type checks as
                    // "creditonline", and external checks whose type checks as
                    // "checkonlineexternal".
                    ProcessCreditCardPayments(entity.Receipt, entity.Order, cashierPayments, entity.ExternalCreditCardAction, true, entity.Location, entity.LoggedInUser);
                }
                return entity;
            }

            // Start time for the duration written to the trace log below.
            DateTime oldTime = DateTime.Now;

            LogPreTransaction(entity);

            this.InitFeeCalculationClass();

            // The order of the steps matters: pre-save work runs after fees are initialized and
            // before the credit card stage, and that stage can set a ProcessMessage on the
            // receipt.
            PreSaveTransaction(entity);

            entity = ProcessCreditCardStage(entity);

            // A non-blank ProcessMessage stops the pipeline before sequence numbers and posting,
            // and the entity is returned so the caller can read the message.
            if (!string.IsNullOrWhiteSpace(entity.Receipt?.ProcessMessage))
            {
                return entity;
            }

            entity = AssignSequenceNumbersStage(entity);

            // The retry counter starts at 0 and is passed to both the posting and the stamping
            // stages.
            int iNumRetrysPerformed = 0;

            if ((entity != null) && (entity.Order != null))
            {
                TraceLogging.LogInfo("SaveOrderReceipt -  Order=" + entity.Order.Id.ToString() +
                                     " Begin iNumRetrysPerformed=" + iNumRetrysPerformed.ToString());
            }
            else
            {
                TraceLogging.LogInfo("SaveOrderReceipt - Begin iNumRetrysPerformed=" +
                                     iNumRetrysPerformed.ToString());
            }

            entity = PostTransactionStage(entity, iNumRetrysPerformed);

            entity = StampImagesStage(entity, iNumRetrysPerformed);

            AfterStamp(entity);

            // A Verifying operation sets the order back to the Open stage and commits that change.
            if (entity.GLOperation == ReceiptGLOperation.Verifying)
            {
                entity.Order.OrderStage = OrderPostStage.Open;
                this._orderRepository.UnitOfWork.CommitAndRefreshChanges();
            }


            DateTime newTime = DateTime.Now;
            TimeSpan duration = newTime.Subtract(oldTime);

            TraceLogging.LogInfo("SaveOrderReceipt - Order=" + entity.Order.Id.ToString() + " order saved after stamping iNumRetrysPerformed=" + iNumRetrysPerformed.ToString());

            // Logs elapsed time in milliseconds and seconds, the document count, and a page count
            // equal to the sum of every document's image rows.
            TraceLogging.LogInfo(
                $"--> SaveOrderReceipt Time: {duration.TotalMilliseconds} Miliseconds  ({duration.TotalSeconds} Seconds)  Document Count={entity.Order.Documents.Count}  Pages Count={entity.Order.Documents.Sum(x => x.DocumentImages.Count)}");

            TraceLogging.LogInfo("____________________________________________________________________________________________________________________");
            TraceLogging.LogInfo("");

            // The total amount is saved for every operation; the flag is true only for Posting.
            this.SaveTotalAmountAfterVerifyForOrder(entity.Order, (entity.GLOperation == ReceiptGLOperation.Posting));

            return entity;

        }

        /// <summary>
        /// Commits pending changes first. It then routes centralized-workflow orders, handles the
        /// BelmeTro queue and auto-indexing or auto-verifying, adds the QC queue for posted
        /// non-centralized orders, and clears the bin of a completed return.
        /// </summary>
        private void AfterStamp(ReceiptPostParams entity)
        {
            _orderRepository.UnitOfWork.CommitAndRefreshChanges();

            #region centOrder

            if (entity.Order.Process.IsCentralizedWorkflow)
            {
                ProcesOrderForQ(entity.Order);
            }

            #endregion

            #region Belmetroing

            // BelmeTro orders go to the configured queue. Once the order is posted, its accounting
            // queue item is closed.
            if (entity.Order.BelmeTroOrder.GetValueOrDefault())
            {
                PutOrderInQIfNeeded(entity.Order, Setting.BelmeTroQueueType);

                if (entity.Order.IsPosted())
                {
                    MarkSpecificQCompleteIfNeeded(entity.Order, QueueItemType.Accounting);
                    // With this setting on, each unindexed document is marked with index status 2
                    // and the recorder as indexer. Its indexing queue item is closed, and it is
                    // put in the verify queue when ShouldPutDocumentInVerifyQ allows it.
                    if (Setting.GetPreventbelmeTrosGoingToAutoIndex)
                    {
                        foreach (var document in entity.Order.Documents.Where(x => (!x.IsIndexed())))
                        {
                            document.IndexStatus = 2;
                            document.IndexDate = DateTime.Now;
                            document.IndexByUserId = document.RecordByUserId;

                            MarkSpecificQCompleteIfNeeded(document, QueueItemType.Indexing);
                            if (DocumentQ.ShouldPutDocumentInVerifyQ(document))
                            {
                                PutDocumentInVerifyQ(document);
                            }
                        }
                    }

                    // Auto-verify indexes any document that is still unindexed, then gives each
                    // unverified document status "V" and the recorder as verifier, queues it for
                    // verify and closes its record-verify item. If both settings are on, the
                    // earlier loop has already indexed the documents, so only the verify part runs
                    // here.
                    if (Setting.BelmeTroAutoVerifyOnPost)
                    {
                        foreach (var document in entity.Order.Documents)
                        {
                            if (!document.IsIndexed())
                            {
                                document.IndexStatus = 2;
                                document.IndexDate = DateTime.Now;
                                document.IndexByUserId = document.RecordByUserId;
                                MarkSpecificQCompleteIfNeeded(document, QueueItemType.Indexing);
                            }

                            if (!document.IsVerified())
                            {
                                document.VerifyByUserId = document.RecordByUserId;
                                document.VerifyDate = DateTime.Now;
                                document.Status = "V";

                                PutDocumentInVerifyQ(document);
                                MarkSpecificQCompleteIfNeeded(document, QueueItemType.RecordVerify);
                            }
                        }
                    }
                }
            }

            #endregion

            #region qc

            // QC queueing applies only to non-centralized orders when the QC full-service type is
            // AllQueues, and only when the order is posted and image QC is not complete.
            if (!entity.Order.Process.IsCentralizedWorkflow)
            {
                if (Setting.QCFullServiceType == QCFullServiceType.AllQueues)
                {
                    if (entity.Order.IsPosted() && (!entity.Order.IsImageQCProcessComplete()))
                    {
                        //this is add 04/12/2022 because of retail v3. Needs to forward but was only in subscanning when full service is on b.c of this quick fix
                        PutOrderInQIfNeeded(entity.Order, QueueItemType.QC);
                    }
                }
            }
            #endregion

            #region postprocess

            // The bin is cleared only when one is set, the return process is complete and the
            // order's process is Return.
            if (!string.IsNullOrWhiteSpace(entity.Order.Bin))
            {
                if (entity.Order.IsReturnProcessComplete())
                {
                    if (entity.Order.Process.Process == ProcessQueue.Return)
                    {
                        ClearBin(entity.Order);
                    }
                }
            }
            #endregion
        }
    }
}
