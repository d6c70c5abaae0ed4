/*
 * Carries one order through the transactional stage of a receipt or check-request GL operation. It
 * marks and processes documents for voids and unvoids, saves the order, and finds or creates its
 * receipt. For operations ordered above None it then posts the order, picks the closeout and GL
 * date, runs the operation's GL and agent escrow work, and saves the receipt and order again. A
 * serializable transaction scope is opened only for those operations, and it goes with the retry
 * count to CommitTransaction on success or to HandlePostException on any exception. PauseUOW stays
 * raised across the body and is lowered only around explicit commits and the closeout lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        /// <summary>
        /// Returns entity itself on the success path; on any exception it returns whatever
        /// HandlePostException gives back for the same entity, scope and retry count.
        /// </summary>
        private Landmark.Domain.MainModule.Entities.ReceiptPostParams PostTransactionStage(Landmark.Domain.MainModule.Entities.ReceiptPostParams entity, int iNumRetrysPerformed)
        {
            // A multiple-order post of an order already at the Posted stage or later returns
            // untouched. The stage is set to Posted only after a successful pass, so repeating the
            // call does not post the GL a second time.
            if (entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.PostMultipleOrders && entity.Order.OrderStage >= Landmark.Domain.MainModule.Entities.OrderPostStage.Posted)
            {
                return entity;
            }
            Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo(string.Format("PostTransactionStage - START Order={0}", entity.Order.Id));
            TransactionScope transactionScope = null;
            // Only operations ordered above None get a serializable transaction. For None the
            // scope stays null, and that null scope is what CommitTransaction or
            // HandlePostException receives.
            if (entity.GLOperation > Landmark.Domain.MainModule.Entities.ReceiptGLOperation.None)
            {
                transactionScope = _orderRepository.BeginTransaction(IsolationLevel.Serializable);
                // Progress messages are raised through the order: here, before the receipt save
                // and before GL processing.
                entity.Order.RaiseMessage("Transaction Started");
            }
            // Raised for the whole body. It is lowered and raised again around the mid-body commit
            // and the closeout lookup, lowered for good before the final commits, and the finally
            // block lowers it on every exit path.
            _orderRepository.PauseUOW = true;
            try
            {
                // Voids and unvoids first change the security mark on every document of the order.
                // Each document then goes through ProcessVoidedOrUnVoidedDocument, all before the
                // order is saved.
                if (entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.Void)
                {
                    entity.Order.MarkSecurityOnAllDocuments(Domain.MainModule.Entities.DocumentSecurity.Voided);
                }

                if (entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.UnVoid)
                {
                    entity.Order.MarkSecurityOnAllDocuments(Domain.MainModule.Entities.DocumentSecurity.Unvoided);
                }

                if (entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.Void ||
                    entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.UnVoid)
                {
                    foreach (Landmark.Domain.MainModule.Entities.Document doc in entity.Order.Documents)
                    {
                        ProcessVoidedOrUnVoidedDocument(doc);
                    }
                }

                // The second argument is true for every operation except None.
                SaveOrder(entity.Order, entity.GLOperation != Landmark.Domain.MainModule.Entities.ReceiptGLOperation.None);

                // A receipt not supplied by the caller is looked up by order id. If none exists,
                // pending changes are committed with the pause lowered before a new receipt is
                // built from the order, and then the pause is raised again.
                if (entity.Receipt == null)
                {
                    entity.Receipt = GetReceiptForOrder(entity.Order == null ? 0 : entity.Order.Id, false);
                    if (entity.Receipt == null)
                    {
                        _orderRepository.PauseUOW = false;
                        _orderRepository.UnitOfWork.CommitAndRefreshChanges();
                        entity.Receipt = Landmark.Domain.MainModule.Entities.Receipt.CreateNew(entity.Order);
                        _orderRepository.PauseUOW = true;
                    }
                }

                // Copies order data onto the receipt before its first save, whether the receipt
                // came from the caller, the lookup or CreateNew.
                entity.Receipt.UpdateReceiptInfoFromOrder(entity.Order);

                entity.Order.RaiseMessage("Saving Receipt");
                SaveReceipt(entity.Receipt);

                if (entity.GLOperation > Landmark.Domain.MainModule.Entities.ReceiptGLOperation.None)
                {
                    // Extra title documents count only when the setting allows them after posting
                    // and at least one copy document is not yet recorded.
                    bool bMultiTitleDocs = Setting.AllowAddingMultiTitleDocsAfterPost &&
                        entity.Order.Documents.Any(x => x.IsCopyCfnDoc && !x.IsRecorded());
                    // PostOrder runs for a RePost, or for a multiple-order post when the order is
                    // not posted or has such unrecorded documents. Every other GL operation here
                    // only stamps document images. For example, a Void goes to
                    // StampDocumentImagesAsNecessary, and so does a multiple-order post of a
                    // posted order with no unrecorded copy document.
                    if (((!entity.Order.IsPosted() || bMultiTitleDocs) && entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.PostMultipleOrders) ||
                        entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.RePost)
                    {
                        PostOrder(entity.Order, true, entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.RePost, entity.Location);
                    }
                    else
                    {
                        StampDocumentImagesAsNecessary(entity.Order);
                    }

                    // PostGL, ReviseGL, VoidGL and UnVoidGL all take a list of orders; here it
                    // holds only this order.
                    List<Landmark.Domain.MainModule.Entities.Order> orderList = new List<Landmark.Domain.MainModule.Entities.Order>();
                    orderList.Add(entity.Order);
                    long closeOutId = 0;
                    bool bHasBeenReconciled = false;
                    Landmark.Domain.MainModule.Entities.Closeout currentCloseOut = null;

                    //this checking is only if we are posting a receipt that has never been posted
                    //get rid of closeoutId if bad
                    if (entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.PostMultipleOrders && entity.Receipt.ReceiptNumber.GetValueOrDefault(0) == 0)
                    {
                        // A payment already tied to a closeout keeps it only if that closeout is
                        // reconciled: CashierReconciled true, or failing that SupervisorReconciled
                        // true. Otherwise, including when the closeout cannot be loaded,
                        // CloseOutId is reset to 0 and the payment counts as unassigned below.
                        // Example: cashier flag null and supervisor flag false give CloseOutId 0.
                        foreach (Landmark.Domain.MainModule.Entities.ReceiptPayment receiptPaymentX in entity.Receipt.ReceiptPayments)
                        {
                            if (receiptPaymentX.CloseOutId != null && receiptPaymentX.CloseOutId > 0)
                            {
                                closeOutId = (long)receiptPaymentX.CloseOutId;
                                bHasBeenReconciled = false;
                                currentCloseOut = null;
                                if (closeOutId > 0)
                                {
                                    currentCloseOut = _closeoutRepository.ById((int)closeOutId);
                                }
                                if (currentCloseOut != null)
                                {
                                    if (currentCloseOut.CashierReconciled != null)
                                    {
                                        bHasBeenReconciled = (bool)currentCloseOut.CashierReconciled;
                                    }
                                }
                                if (!bHasBeenReconciled)
                                {
                                    if (currentCloseOut != null)
                                    {
                                        if (currentCloseOut.SupervisorReconciled != null)
                                        {
                                            bHasBeenReconciled = (bool)currentCloseOut.SupervisorReconciled;
                                        }
                                    }
                                }
                                if (!bHasBeenReconciled)
                                {
                                    receiptPaymentX.CloseOutId = 0;
                                }
                            }
                        }
                    }

                    // Resets the shared locals before they are reused for the latest closeout
                    // across all payments.
                    Landmark.Domain.MainModule.Entities.Closeout lastCloseOut = null;
                    closeOutId = 0;
                    bHasBeenReconciled = false;

                    // Among payments with a positive CloseOutId, picks the closeout with the
                    // latest CloseoutDate. A missing date counts as DateTime.MinValue, and on
                    // equal dates the first one found is kept. With closeouts dated day 1 and day
                    // 3, the day 3 closeout wins.
                    foreach (Landmark.Domain.MainModule.Entities.ReceiptPayment receiptPayment in entity.Receipt.ReceiptPayments)
                    {
                        if (receiptPayment.CloseOutId != null && receiptPayment.CloseOutId > 0)
                        {
                            Landmark.Domain.MainModule.Entities.Closeout paymentCloseOut = _closeoutRepository.ById((int) receiptPayment.CloseOutId);
                            if (lastCloseOut == null || lastCloseOut.CloseoutDate.GetValueOrDefault() < paymentCloseOut.CloseoutDate.GetValueOrDefault())
                            {
                                lastCloseOut = paymentCloseOut;
                            }
                        }
                    }

                    // The same cashier-then-supervisor rule decides whether that latest closeout
                    // is reconciled. With no such closeout, closeOutId stays 0 and the flag stays
                    // false.
                    if (lastCloseOut != null && lastCloseOut.Id > 0)
                    {
                        closeOutId = lastCloseOut.Id;
                        if (lastCloseOut.CashierReconciled != null)
                        {
                            bHasBeenReconciled = (bool)lastCloseOut.CashierReconciled;
                        }
                        if (!bHasBeenReconciled)
                        {
                            if (lastCloseOut.SupervisorReconciled != null)
                            {
                                bHasBeenReconciled = (bool)lastCloseOut.SupervisorReconciled;
                            }
                        }
                    }

                    // This case applies to an unreconciled multiple-order post of a receipt that
                    // has a prior cashier date and no payment on any closeout. There, the newest
                    // GL flagged as a reverse entry decides: the receipt counts as reconciled when
                    // that entry's ReceiptDate differs from PriorCashierDate. With no reverse
                    // entry, the flag stays false.
                    if (!bHasBeenReconciled)
                    {
                        if (entity.Receipt.PriorCashierDate.GetValueOrDefault() != DateTime.MinValue && entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.PostMultipleOrders)
                        {
                            bool hasPayments = false;
                            foreach (Landmark.Domain.MainModule.Entities.ReceiptPayment receiptPayment in entity.Receipt.ReceiptPayments)
                            {
                                if (receiptPayment.CloseOutId != null && receiptPayment.CloseOutId > 0)
                                {
                                    hasPayments = true;
                                    break;
                                }
                            }

                            if (!hasPayments)
                            {
                                // Ordering by descending Id makes FirstOrDefault return the most
                                // recent reverse entry.
                                Landmark.Domain.MainModule.Entities.ReceiptGL reverseEntry = entity.Receipt.ReceiptGLs.OrderByDescending(t => t.Id).FirstOrDefault(t => t.ReverseEntry.GetValueOrDefault());
                                    if (reverseEntry != null)
                                    {
                                        bHasBeenReconciled = entity.Receipt.PriorCashierDate != reverseEntry.ReceiptDate;
                                    }
                            }
                        }
                    }

                    // The GL date is the current time, unless a closeout time is set and the time
                    // of day is past it. Then the date moves to midnight of the next day, or of
                    // the following Monday when today is Friday. Example: with a 17:00 closeout,
                    // 18:30 on a Friday gives Monday 00:00, 18:30 on a Tuesday gives Wednesday
                    // 00:00, and 16:00 keeps the current date and time.
                    DateTime glDate = System.DateTime.Now;
                    DateTime actualDate = glDate;

                    if (Setting.GetCloseoutTime != null && actualDate.TimeOfDay > (TimeSpan)Setting.GetCloseoutTime)
                    {
                        actualDate = actualDate.Date.AddDays(actualDate.Date.DayOfWeek == DayOfWeek.Friday ? 3 : 1);
                    }
                    glDate = actualDate;

                    // Loads the closeout chosen above, so currentCloseOut matches closeOutId
                    // rather than whatever the first loop left in it.
                    if (closeOutId > 0)
                    {
                        currentCloseOut = _closeoutRepository.ById((int)closeOutId);
                    }

                    // UseOriginalDate sees the reconciled flag as computed above. Only after that
                    // call is the flag forced true when no closeout was found, so the GL methods
                    // below see true in that case.
                    bool bUsingOriginalDate = entity.Receipt.UseOriginalDate(bHasBeenReconciled);
                    if (closeOutId == 0)
                    {
                        bHasBeenReconciled = true; //need this so sp gl will point to cashiers old closeout
                    }

                    // True when at least one payment has a null or zero CloseOutId. With no
                    // payments it is false, and no closeout is requested.
                    bool bAnyClosedOuts = entity.Receipt.ReceiptPayments.Any(t => t.CloseOutId.GetValueOrDefault() == 0);
                    // A new closeout is requested only for a multiple-order post with an
                    // unassigned payment, and only when no closeout was found or the receipt does
                    // not use its original date. The lookup runs with the pause lowered and is
                    // keyed by the cashiering user and actualDate, plus the location when
                    // closeouts are forced per location.
                    if ((entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.PostMultipleOrders) && (bAnyClosedOuts) && (closeOutId == 0 || !bUsingOriginalDate))
                    {
                        _orderRepository.PauseUOW = false;
                        long newCloseOutId = 0;
                        if (Setting.ForceCloseoutsPerLocation)
                        {
                                newCloseOutId = GetCloseOutId(GetUserIDForCashiering(entity), actualDate, entity.Location);
                        }
                        else
                        {
                            newCloseOutId = GetCloseOutId(GetUserIDForCashiering(entity), actualDate);
                        }
                        closeOutId = newCloseOutId;
                        _orderRepository.PauseUOW = true;
                    }

                    // Reloads the closeout for whichever id is now in effect, so the location
                    // handling below uses the new closeout when one was requested.
                    if (closeOutId > 0)
                    {
                        currentCloseOut = _closeoutRepository.ById((int)closeOutId);
                    }


                    // Read once and passed to ReviseGL, VoidGL and UnVoidGL.
                    bool bDeleteSameDayGLEntries = Setting.GetDeleteSameDayNonClosedGLEntries();

                    // The receipt's escrow total and the agent's opening balance are taken before
                    // the switch changes anything. A post or unvoid applies the total negated, a
                    // void applies it as is, and the opening balance is what every
                    // UpdateEscrowBalances call receives.
                    decimal totalAmountWithdrawal = Landmark.Domain.MainModule.Entities.FeeCalculation.TotalReceiptEscrowAll(entity);
                    decimal agentEscrowBalance = 0M;
                    Landmark.Domain.MainModule.Entities.Agent agent = null;
                    // The agent is loaded only when the order has a positive AgentId. Without one,
                    // every escrow update in the switch is skipped.
                    if (entity.Order.AgentId.GetValueOrDefault(0) > 0)
                    {
                        agent = _agentRepository.ById(entity.Order.AgentId.GetValueOrDefault(0));
                    }

                    if (agent != null)
                    {
                        agentEscrowBalance = agent.EscrowBalance ?? 0; //get this so we can tell it we are withdrawl so we can get the running balances correctly put on the escrow report
                    }

                    entity.Order.RaiseMessage("Processing GLs");


                    // The receipt's GL methods use these two, so they are assigned before any case
                    // in the switch runs.
                    entity.Receipt.GLNumbers = GLNumbers;

                    entity.Receipt.GetGLAmount = GetGLAmount;
                    // Matched by trimmed lower-case code against the configured check request
                    // type. When none matches, the check request GL methods receive null.
                    Landmark.Domain.MainModule.Entities.PaymentType paymentType = PaymentTypes.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == Setting.CheckRequestPaymentType);

                    switch (entity.GLOperation)
                    {
                        case Landmark.Domain.MainModule.Entities.ReceiptGLOperation.PostMultipleOrders:

                            // An empty receipt location takes the caller's location for both
                            // receipt and order. A closeout with no location is given the caller's
                            // location and saved.
                            if (entity.Receipt.Location.IsEmpty())
                            {
                                entity.Receipt.Location = entity.Location;
                                entity.Order.Location = entity.Location;
                            }

                            if (currentCloseOut != null && currentCloseOut.Location.IsEmpty())
                            {
                                currentCloseOut.Location = entity.Location;
                                _closeoutRepository.Modify(currentCloseOut);
                            }

                            // When the closeout's location differs, ignoring case and surrounding
                            // spaces, the receipt and order move to the closeout's location.
                            // Example: receipt "Main" with closeout " main " stays "Main"; with
                            // closeout "East", both become "East".
                            if (currentCloseOut != null && !currentCloseOut.Location.IsEmpty() && currentCloseOut.Location.NullSafeTrimToLower() != entity.Receipt.Location.NullSafeTrimToLower())
                            {
                                Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo("Changing Receipt and Order Location From:" + entity.Receipt.Location + " To: " + currentCloseOut.Location);
                                entity.Receipt.Location = currentCloseOut.Location;
                                entity.Order.Location = currentCloseOut.Location;
                            }

                            // Every other closeout referenced by a payment also gets the caller's
                            // location when it has none.
                            foreach (var receiptPayment in entity.Receipt.ReceiptPayments)
                            {
                                if (receiptPayment.CloseOutId != null && receiptPayment.CloseOutId > 0)
                                {
                                    Landmark.Domain.MainModule.Entities.Closeout cl = _closeoutRepository.ById((int)receiptPayment.CloseOutId);
                                    if (cl.Location.IsEmpty())
                                    {
                                        cl.Location = entity.Location;
                                        _closeoutRepository.Modify(cl);
                                    }
                                }
                            }

                            // Posts with the adjusted GL date, the closeout in effect and the
                            // reconciled flag. That flag was forced true if no closeout had been
                            // found before any new one was requested.
                            entity.Receipt.PostGL(orderList, glDate, GetUserIDForCashiering(entity), closeOutId, bHasBeenReconciled);

                            // A null count is read as 0, so the first post stores 1.
                            entity.Receipt.PostCount = entity.Receipt.PostCount.GetValueOrDefault() + 1;
                            entity.Receipt.OnReceiptNumberPostedCountChange();

                            // The receipt total leaves escrow. UpdateEscrowBalances gets the
                            // opening balance, the negative change, and the agent's balance as
                            // read after AddToEscrowBalance.
                            if (agent != null)
                            {
                                AddToEscrowBalance(agent, totalAmountWithdrawal * -1);
                                entity.Receipt.UpdateEscrowBalances(orderList, agentEscrowBalance, totalAmountWithdrawal * -1, agent.EscrowBalance.GetValueOrDefault(0), agent.Id, agent.AgentName.NullSafeTrim(), true); //this sets the running balances we take out the escrow for this gl so it will be correct for looping
                            }

                            // Subscription months are updated only when the receipt has no prior
                            // cashier date.
                            if (entity.Receipt.PriorCashierDate == null)
                            {
                                CheckToUpdateWebUserSubscriptionMonths(entity);
                                CheckToUpdateWebUserSubSubscriptionMonths(entity);
                            }

                            break;

                        case Landmark.Domain.MainModule.Entities.ReceiptGLOperation.Revision:
                            // ReviseGL reports the escrow change through this ref value. The agent
                            // gets that value unnegated.
                            decimal theNewEscrowAmount = 0;
                            // A plain revision passes payment id 0, NSF false and InsertAll. An
                            // NSF or un-NSF revision passes that payment's id, its NSF flag and
                            // the configured NSF option, and its escrow update passes false as the
                            // last argument.
                            if (!entity.IsNSFOrUnNSFRevision)
                            {
                                entity.Receipt.ReviseGL(orderList, glDate, GetUserIDForCashiering(entity), bHasBeenReconciled, bDeleteSameDayGLEntries, 0, false, Landmark.Domain.MainModule.Entities.NSFOption.InsertAll, ref theNewEscrowAmount);
                                if (agent != null)
                                {
                                    totalAmountWithdrawal = theNewEscrowAmount;
                                    AddToEscrowBalance(agent, totalAmountWithdrawal);
                                    entity.Receipt.UpdateEscrowBalances(orderList, agentEscrowBalance, totalAmountWithdrawal, agent.EscrowBalance.GetValueOrDefault(0), agent.Id, agent.AgentName.NullSafeTrim(), true); //this sets the running balances we take out the escrow for this gl so it will be correct for looping
                                }
                            }
                            else
                            {
                                entity.Receipt.ReviseGL(orderList, glDate, GetUserIDForCashiering(entity), bHasBeenReconciled, bDeleteSameDayGLEntries, entity.NSFOrUnNSFRevisionPayment.Id, entity.NSFOrUnNSFRevisionPayment.NSF.GetValueOrDefault(), Setting.NSFOption, ref theNewEscrowAmount);
                                if (agent != null)
                                {
                                    AddToEscrowBalance(agent, theNewEscrowAmount);
                                    entity.Receipt.UpdateEscrowBalances(orderList, agentEscrowBalance, theNewEscrowAmount, agent.EscrowBalance.GetValueOrDefault(0), agent.Id, agent.AgentName.NullSafeTrim(), false); //this sets the running balances we take out the escrow for this gl so it will be correct for looping
                                }
                            }

                            break;

                        // Voiding puts the full receipt escrow total back on the agent's balance.
                        case Landmark.Domain.MainModule.Entities.ReceiptGLOperation.Void:
                            entity.Receipt.VoidGL(orderList, glDate, GetUserIDForCashiering(entity), bHasBeenReconciled, bDeleteSameDayGLEntries, closeOutId);
                            if (agent != null)
                            {
                                AddToEscrowBalance(agent, totalAmountWithdrawal);
                                entity.Receipt.UpdateEscrowBalances(orderList, agentEscrowBalance, totalAmountWithdrawal, agent.EscrowBalance.GetValueOrDefault(0), agent.Id, agent.AgentName.NullSafeTrim(), true); //this sets the running balances we take out the escrow for this gl so it will be correct for looping
                            }

                            //check to perform refunds here
                            Landmark.Domain.MainModule.Entities.Business.Services.CreditCard.CreditCardProviderSetting settings = null;

                            // Handles each payment whose type uses a payment provider. The
                            // location's provider settings are loaded once, applied before each
                            // vendor void, and each result is trimmed and appended to
                            // PostInformationalMessage. Results equal to the not-supported marker
                            // or empty are skipped.
                            foreach (Landmark.Domain.MainModule.Entities.ReceiptPayment receiptPayment in entity.Receipt.ReceiptPayments)
                            {
                                if (PaymentTypeUsesPaymentProvider(receiptPayment.PaymentTypeId))
                                {
                                    if (settings == null)
                                    {
                                        settings = GetCCSettings(entity.Location);
                                    }
                                    CreditCardProvider.SetupSettings(settings);
                                    string result = CreditCardProvider.VoidPaymentWithVendor(receiptPayment);
                                    if (result != _cNotSupported && result != string.Empty)
                                    {
                                        entity.PostInformationalMessage += ("  " + result).Trim();
                                    }
                                }
                            }
                            break;

                        case Landmark.Domain.MainModule.Entities.ReceiptGLOperation.UnVoid:
                            // After UnVoidGL, the escrow total is recomputed and withdrawn again,
                            // as in a post.
                            entity.Receipt.UnVoidGL(orderList, glDate, GetUserIDForCashiering(entity), bHasBeenReconciled, bDeleteSameDayGLEntries, closeOutId);
                            if (agent != null)
                            {
                                totalAmountWithdrawal = Landmark.Domain.MainModule.Entities.FeeCalculation.TotalReceiptEscrowAll(entity); //we set this to the totals so it will be a deposit again for UnVoid
                                AddToEscrowBalance(agent, totalAmountWithdrawal * -1);
                                entity.Receipt.UpdateEscrowBalances(orderList, agentEscrowBalance, totalAmountWithdrawal * -1, agent.EscrowBalance.GetValueOrDefault(0), agent.Id, agent.AgentName.NullSafeTrim(), true); //this sets the running balances we take out the escrow for this gl so it will be correct for looping
                            }
                            break;


                        case Landmark.Domain.MainModule.Entities.ReceiptGLOperation.PostCheckRequest:
                            // Check requests move no agent escrow: the withdrawal, agent and
                            // opening balance are cleared before the GL work.
                            totalAmountWithdrawal = 0;
                            if (totalAmountWithdrawal == 0)
                            {
                                agent = null;
                            }
                            agentEscrowBalance = 0;
                            // A check request with no location takes the caller's and is then
                            // posted. A number is assigned only after posting, and only when it
                            // has none (null or 0).
                            if (Landmark.Domain.MainModule.Entities.StringExtensions.IsEmpty(entity.CheckRequest.Location))
                            {
                                entity.CheckRequest.Location = entity.Location;
                            }
                            entity.CheckRequest.PostGL(glDate, GetUserIDForCashiering(entity), paymentType, false, entity.Order);
                            if (entity.CheckRequest.CheckRequestNumber == null || entity.CheckRequest.CheckRequestNumber == 0)
                            {
                                AssignCheckRequestNumber(entity.CheckRequest);
                            }
                            if (agent != null)
                            {
                                AddToEscrowBalance(agent, totalAmountWithdrawal * -1);
                                entity.CheckRequest.UpdateEscrowBalances(agentEscrowBalance, totalAmountWithdrawal * -1, agent.EscrowBalance.GetValueOrDefault(0), agent.Id, agent.AgentName.NullSafeTrim()); //this sets the running balances we take out the escrow for this gl so it will be correct for looping
                            }
                            // The approval queue is used only when an approval level's check type
                            // matches the order type, ignoring case and spaces, and the amount
                            // meets the queue minimum.
                            if (RefundApprovalLevels.Any(t => t.CheckType.NullSafeTrimToLower() == entity.Order.OrderType.ToString().NullSafeTrimToLower()))
                            {
                                if (Setting.AmountQualifiesForMinAmountForApprovalQueue(entity.CheckRequest.Amount.GetValueOrDefault(), Landmark.Domain.MainModule.Entities.ApprovalQueueType.CheckRequest))
                                {
                                    Landmark.Domain.MainModule.Entities.Refund refund = GetLastRefundForCheckRequest(entity);
                                    bool bNewRefund = false;
                                    // A new refund is made when none exists or the last one is
                                    // approved and valid. It is also made when the last one has an
                                    // approval that no longer fits: auto-approved but the amount
                                    // no longer auto-approves, or approved manually for a
                                    // different amount. Example: a manual approval for 100 and a
                                    // request now for 150 gives a new refund; at 100 the old one
                                    // is reused.
                                    if (refund == null || refund.Id == 0)
                                    {
                                        bNewRefund = true;
                                    }
                                    else
                                    {
                                        if (refund.IsApprovedAndValid)
                                        {
                                            bNewRefund = true;
                                        }

                                        if (refund.HasAtLeastOneApproval)
                                        {
                                            if (refund.IsAutoApproved)
                                            {
                                                if (!Setting.AutoAppproveAmount(entity.CheckRequest.Amount.GetValueOrDefault(), Landmark.Domain.MainModule.Entities.Refund.GetQueueType(entity.Order.OrderType.ToString())))
                                                {
                                                    bNewRefund = true;
                                                }
                                            }
                                            else if (refund.RefundAmount != entity.CheckRequest.Amount.GetValueOrDefault())
                                            {
                                                bNewRefund = true;
                                            }
                                        }
                                    }

                                    // Both branches copy the same check request, order and receipt
                                    // data. A new refund also gets its valid date from the
                                    // setting, while a reused one goes through ProcessUnVoid with
                                    // the approval levels.
                                    Landmark.Domain.MainModule.Entities.Refund newRefund = null;
                                    if (bNewRefund)
                                    {
                                        newRefund = new Landmark.Domain.MainModule.Entities.Refund
                                        {
                                            CheckName = entity.CheckRequest.ReceiptName,
                                            CheckNameLine2 = entity.CheckRequest.CheckNameLine2,
                                            CheckNameLine3 = entity.CheckRequest.CheckNameLine3,
                                            CheckNameLine4 = entity.CheckRequest.CheckNameLine4,
                                            CheckNameCareOf = entity.CheckRequest.CheckNameCareOf,
                                            Address1 = entity.CheckRequest.Address1,
                                            Address2 = entity.CheckRequest.Address2,
                                            City = entity.CheckRequest.City,
                                            State = entity.CheckRequest.State,
                                            Zip = entity.CheckRequest.Zip,
                                            RefundAmount = entity.CheckRequest.Amount,
                                            OrderId = entity.Order.Id,
                                            ReceiptId = entity.Receipt.Id,
                                            Note = entity.CheckRequest.Note,
                                            CheckType = entity.Order.OrderType.ToString(),
                                            CheckRequestId = entity.CheckRequest.Id
                                        };
                                        newRefund.ValidDate = Setting.GetValidDateForApprovalQueue(newRefund.ApprovalQueueCheckType);
                                    }
                                    else
                                    {
                                        newRefund = refund;
                                        newRefund.CheckName = entity.CheckRequest.ReceiptName;
                                        newRefund.CheckNameLine2 = entity.CheckRequest.CheckNameLine2;
                                        newRefund.CheckNameLine3 = entity.CheckRequest.CheckNameLine3;
                                        newRefund.CheckNameLine4 = entity.CheckRequest.CheckNameLine4;
                                        newRefund.CheckNameCareOf = entity.CheckRequest.CheckNameCareOf;
                                        newRefund.Address1 = entity.CheckRequest.Address1;
                                        newRefund.Address2 = entity.CheckRequest.Address2;
                                        newRefund.City = entity.CheckRequest.City;
                                        newRefund.State = entity.CheckRequest.State;
                                        newRefund.Zip = entity.CheckRequest.Zip;
                                        newRefund.RefundAmount = entity.CheckRequest.Amount;
                                        newRefund.OrderId = entity.Order.Id;
                                        newRefund.ReceiptId = entity.Receipt.Id;
                                        newRefund.Note = entity.CheckRequest.Note;
                                        newRefund.CheckType = entity.Order.OrderType.ToString();
                                        newRefund.CheckRequestId = entity.CheckRequest.Id;
                                        newRefund.ProcessUnVoid(RefundApprovalLevels);
                                    }

                                    // Auto-approve and auto-deny are judged on the current amount
                                    // for the refund's own queue check type and then applied. The
                                    // refund is added when its Id is 0 and modified otherwise.
                                    bool autoApprove = Setting.AutoAppproveAmount(entity.CheckRequest.Amount.GetValueOrDefault(), newRefund.ApprovalQueueCheckType);
                                    bool autoDeny = Setting.AutoDenyAmount(entity.CheckRequest.Amount.GetValueOrDefault(), newRefund.ApprovalQueueCheckType);
                                    newRefund.ProcessAuto(RefundApprovalLevels, autoDeny, autoApprove);

                                    if (newRefund.Id == 0)
                                    {
                                        _refundRepository.Add(newRefund);
                                    }
                                    else
                                    {
                                        _refundRepository.Modify(newRefund);
                                    }
                                }
                            }
                            break;

                        case Landmark.Domain.MainModule.Entities.ReceiptGLOperation.ReviseCheckRequest:
                            totalAmountWithdrawal = 0;
                            if (totalAmountWithdrawal == 0)
                            {
                                agent = null;
                            }
                            agentEscrowBalance = 0;
                            // After the GL work, revising or voiding a check request calls
                            // CheckToVoidCheckRequestQueueItem, and unvoiding calls
                            // CheckToUnVoidCheckRequestQueueItem.
                            entity.CheckRequest.ReviseGL(glDate, GetUserIDForCashiering(entity), paymentType, entity.Order);
                            if (agent != null)
                            {
                                AddToEscrowBalance(agent, totalAmountWithdrawal);
                                entity.CheckRequest.UpdateEscrowBalances(agentEscrowBalance, totalAmountWithdrawal, agent.EscrowBalance.GetValueOrDefault(0), agent.Id, agent.AgentName.NullSafeTrim()); //this sets the running balances we take out the escrow for this gl so it will be correct for looping
                            }
                            CheckToVoidCheckRequestQueueItem(entity);
                            break;

                        case Landmark.Domain.MainModule.Entities.ReceiptGLOperation.VoidCheckRequest:
                            totalAmountWithdrawal = 0;
                            if (totalAmountWithdrawal == 0)
                            {
                                agent = null;
                            }
                            agentEscrowBalance = 0;
                            entity.CheckRequest.VoidGL(glDate, GetUserIDForCashiering(entity), paymentType, entity.Order);
                            if (agent != null)
                            {
                                AddToEscrowBalance(agent, totalAmountWithdrawal);
                                entity.CheckRequest.UpdateEscrowBalances(agentEscrowBalance, totalAmountWithdrawal, agent.EscrowBalance.GetValueOrDefault(0), agent.Id, agent.AgentName.NullSafeTrim());
                            }

                            CheckToVoidCheckRequestQueueItem(entity);

                            break;

                        case Landmark.Domain.MainModule.Entities.ReceiptGLOperation.UnvoidCheckRequest:
                            entity.CheckRequest.UnVoidGL(glDate, GetUserIDForCashiering(entity), paymentType, entity.Order);
                            totalAmountWithdrawal = 0;
                            if (totalAmountWithdrawal == 0)
                            {
                                agent = null;
                            }
                            agentEscrowBalance = 0;
                            if (agent != null)
                            {
                                AddToEscrowBalance(agent, totalAmountWithdrawal * -1);
                                entity.CheckRequest.UpdateEscrowBalances(agentEscrowBalance, totalAmountWithdrawal * -1, agent.EscrowBalance.GetValueOrDefault(0), agent.Id, agent.AgentName.NullSafeTrim());
                            }
                            CheckToUnVoidCheckRequestQueueItem(entity);
                            break;
                    }
                    // GL rows still transient on the check request are added to the GL repository
                    // explicitly. This happens only for check-request operations ordered at or
                    // after PostCheckRequest.
                    if (entity.CheckRequest != null && entity.GLOperation >= Landmark.Domain.MainModule.Entities.ReceiptGLOperation.PostCheckRequest)
                    {
                        foreach (Landmark.Domain.MainModule.Entities.ReceiptGL receiptGL in entity.CheckRequest.ReceiptGLs.Where(t => t.IsTransient()))
                        {
                            _receiptGLRepository.Add(receiptGL);
                        }
                    }


                    try
                    {
                        // Cleared first so that only a message set during this save counts.
                        entity.Receipt.ProcessMessage = null;
                        // The receipt save gets a flag that is true only for a multiple-order
                        // post, along with the order.
                        SaveReceipt(entity.Receipt, entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.PostMultipleOrders, entity.Order);
                    }
                    finally
                    {
                        SaveOrder(entity.Order, true); // we need to save the running balance. Need to save the order so the order has the order gl running balance
                        // A message left by the save becomes a CreditCardException, raised after
                        // the order save. Thrown from this finally, it replaces any exception
                        // SaveReceipt threw, and the outer catch passes it to HandlePostException.
                        if (!string.IsNullOrWhiteSpace(entity.Receipt.ProcessMessage))
                        {
                            throw new Landmark.Domain.MainModule.Entities.Business.Services.CreditCard.CreditCardException(entity.Receipt.ProcessMessage);
                        }
                    }
                }

                // Sequence numbers for a notarize operation are assigned after the GL block and
                // before the final commit.
                if (entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.Notarize)
                {
                    AssignSequenceNumbers(entity.Order, false, entity.Location, true);
                }

                // The pause is lowered for good before committing everything done under it.
                _orderRepository.PauseUOW = false;
                _orderRepository.UnitOfWork.CommitAndRefreshChanges();

                // The Posted stage gets its own commit after the GL changes are committed. That
                // stage is what the check at the top of the method tests.
                if (entity.GLOperation == Landmark.Domain.MainModule.Entities.ReceiptGLOperation.PostMultipleOrders)
                {
                    entity.Order.OrderStage = Landmark.Domain.MainModule.Entities.OrderPostStage.Posted;
                    _orderRepository.UnitOfWork.CommitAndRefreshChanges();
                }

                // Receives the scope opened at the start, which is null when no transaction was
                // started, together with the retry count.
                CommitTransaction(entity, iNumRetrysPerformed, transactionScope);
                Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo(string.Format("PostTransactionStage - END Order={0}", entity.Order.Id));
                return entity;
            }
            catch (Exception ex)
            {
                // Any failure in the body, including a CreditCardException from the receipt save,
                // is logged and handed to HandlePostException with the scope and retry count. Its
                // result is returned.
                Landmark.Domain.MainModule.Entities.TraceLogging.LogInfo(string.Format("PostTransactionStage - ERROR Order={0}", entity.Order.Id));
                return HandlePostException(entity, iNumRetrysPerformed, transactionScope, ex);
            }
            finally
            {
                // Lowered here too, so an exception cannot leave the repository paused.
                _orderRepository.PauseUOW = false;
            }
        }
    }
}
