/*
 * Saves an order and its receipt and, for any operation other than None, posts, revises, voids or
 * unvoids the receipt's general-ledger entries or those of its check request, all inside one
 * serializable transaction. Before the transaction it pre-saves the order and receipt and commits,
 * then reopens both inside the transaction. It then picks the closeout the GL entries belong to,
 * adjusts the agent's escrow balance, assigns sequence numbers, updates the ledgers and commits.
 * After the commit it stamps document images and routes the order and its documents into work
 * queues. Saves are grouped by switching the order repository's PauseUOW flag on and off, and
 * failures roll the transaction back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Data;
using FENRIZA.Domain.Core;
using System.Web.UI;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain;
using Landmark.Domain.MainModule.Entities.Business;
using Microsoft.Reporting.WebForms;
using System.Data.SqlClient;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using Landmark.Domain.MainModule.Entities.Business.Services;
using System.Linq.Expressions;
using System.Drawing.Printing;
using System.Configuration;
using System.Net.Mail;
using System.Diagnostics;
using System.ComponentModel.DataAnnotations;
using System.Transactions;
using System.Runtime.CompilerServices;
using System.Collections.Concurrent;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        /// <summary>
        /// Returns the same ReceiptPostParams it was given, after changing it in place: Receipt may
        /// be filled in, and PostInformationalMessage and the order's state are updated. A
        /// CreditCardException ends in returning the entity rather than throwing. Other failures
        /// are rethrown, mostly wrapped with a "SaveOrderReceipt: " prefix.
        /// </summary>
        public ReceiptPostParams SaveOrderReceiptOld(ReceiptPostParams entity)
        {
            // Read-only users get the entity back untouched, before anything is logged, saved or
            // posted.
            if (LandmarkConnection.ReadOnlyUser)
            {
                return entity;
            }


            // An external credit card action takes a separate, short path. Nothing is saved and no
            // GL work is done; only the receipt's credit card payments are handed to
            // ProcessCreditCardPayments, and only when posting.
            if(entity.ExternalCreditCardAction != null)
            {
                if (entity.Receipt != null && entity.GLOperation == ReceiptGLOperation.Post)
                {
                    // Only payments flagged CreditCard == 1 are passed on. Other payment types on
                    // the same receipt are ignored on this path.
                    var lRecptPayments = entity.Receipt.ReceiptPayments.Where(x => x.CreditCard == 1).ToList();
                    ProcessCreditCardPayments(entity.Receipt, entity.Order, lRecptPayments, entity.ExternalCreditCardAction, true, entity.Location, entity.LoggedInUser);
                }
                return entity;
            }

            // Start time for the total duration written to the trace log just before the normal
            // return.
            var tmStart = DateTime.Now;
            if (entity?.Order != null)
            {
                TraceLogging.LogInfo("SaveOrderReceipt - Start Order=" + entity.Order.Id);
            }
            else
            {
                TraceLogging.LogInfo("SaveOrderReceipt - Start");
            }
            TraceLogging.LogInfo("GLOperation = " + entity.GLOperation);
            if(entity.ComingFromWeb)
            {
                TraceLogging.LogInfo("Web_CashierID = " + WebCashierID);
            }
            // Fee calculation is set up before any saving, because
            // FeeCalculation.TotalReceiptEscrowAll is used later to work out escrow amounts.
            InitFeeCalculationClass(false);

                // Relies on the enum order: any operation ranked above None does GL work. For
                // those, the order and receipt are saved together and committed before the
                // serializable transaction opens, so the transaction starts from stored rows.
                if (entity.GLOperation > ReceiptGLOperation.None)
                {
                    _transactionReceiptOrder = true;

                    entity.Order.RaiseMessage("Pre-Saving Transaction");

                    // PauseUOW is on while both entities are saved and off again before
                    // CommitAndRefreshChanges, so the two saves are committed in one call.
                    _orderRepository.PauseUOW = true;
                    SaveOrder(entity.Order);
                    SaveReceipt(entity.Receipt);
                    _orderRepository.PauseUOW = false;
                    _orderRepository.UnitOfWork.CommitAndRefreshChanges();

                    // Marks the order as not in a good state once the first save is done. The
                    // catch block resets it to true only when no transaction was started.
                    entity.Order.DataInGoodState = false;
                    entity.PassedFirstSaveBeforeTransBegins = true;

                    //read into memory
                    var lPaymentTypes = PaymentTypes;
                }

            var iNumRetrysPerformed = 0;
            // PauseUOW stays on for the rest of the work and is switched off before each explicit
            // commit. The catch block and the failed-stamping handler also switch it off, so an
            // error never leaves it on.
            _orderRepository.PauseUOW = true;

            if (entity?.Order != null)
            {
                TraceLogging.LogInfo("SaveOrderReceipt -  Order=" + entity.Order.Id + " Begin iNumRetrysPerformed=" + iNumRetrysPerformed);
            }
            else
            {
                TraceLogging.LogInfo("SaveOrderReceipt - Begin iNumRetrysPerformed=" + iNumRetrysPerformed);
            }
            
                TransactionScope trans = null;

                if (entity.GLOperation > ReceiptGLOperation.None)
                {
                    // Serializable isolation is used only for GL operations. Other operations run
                    // their saves with no transaction, so trans stays null for them.
                    trans = _orderRepository.BeginTransaction(System.Transactions.IsolationLevel.Serializable);
                    TraceLogging.LogInfo("Transaction Started");
                    entity.Order.RaiseMessage("Transaction Started");
                    //Read into memory
                    InitGetReceiptSeqID();
                    InitGetCheckRequestSeqID();
                }

                try
                {

                    // Void marks every document on the order VOID and UnVoid marks them back to
                    // Normal. For both, each document is then run through
                    // ProcessVoidedOrUnVoidedDocument.
                    if(entity.GLOperation == ReceiptGLOperation.Void)
                    {
                        entity.Order.MarkSecurityOnAllDocuments(DocumentSecurity.VOID);
                    }

                    if(entity.GLOperation == ReceiptGLOperation.UnVoid)
                    {
                        entity.Order.MarkSecurityOnAllDocuments(DocumentSecurity.Normal);
                    }

                    if(entity.GLOperation == ReceiptGLOperation.Void || entity.GLOperation == ReceiptGLOperation.UnVoid)
                    {
                        foreach(var document in entity.Order.Documents)
                        {
                            ProcessVoidedOrUnVoidedDocument(document);
                        }
                    }

                        // The second argument is true for any real GL operation and false for a
                        // plain save with operation None.
                        SaveOrder(entity.Order, entity.GLOperation != ReceiptGLOperation.None);

                    // With no receipt supplied, the stored receipt for the order is looked up;
                    // order id 0 is used when there is no order. If none exists, pending changes
                    // are committed with pausing turned off, a new receipt is created from the
                    // order, and pausing is turned back on.
                    if (entity.Receipt == null)
                    {
                        entity.Receipt = GetReceiptForOrder(entity.Order == null? 0: entity.Order.Id);
                        if(entity.Receipt == null)
                        {
                            _orderRepository.PauseUOW = false;
                            _orderRepository.UnitOfWork.CommitAndRefreshChanges();
                            entity.Receipt = Receipt.CreateNew(entity.Order);
                            _orderRepository.PauseUOW = true;
                        }
                    }

                    // The receipt is refreshed from the order before it is saved, so any order
                    // changes made above reach the receipt.
                    entity.Receipt.UpdateReceiptInfoFromOrder(entity.Order);

                    entity.Order.RaiseMessage("Saving Receipt");
                    SaveReceipt(entity.Receipt);

                    if (entity.GLOperation > ReceiptGLOperation.None)
                    {
                        // Posting normally runs PostOrder only for an order that is not yet
                        // posted. The AllowAddingMultiTitleDocsAfterPost setting lifts that limit
                        // when at least one document is a multi-title transaction. ReviseEscrow
                        // always runs PostOrder, with its revise flag set. Every other operation
                        // only stamps document images.
                        var lAllowAddingMultiTitleDocsAfterPost = Setting.AllowAddingMultiTitleDocsAfterPost &&
                            entity.Order.Documents.Any(x => x.IsMultiTitleTransaction == 1);
                        if (((!entity.Order.IsPosted() || lAllowAddingMultiTitleDocsAfterPost) && entity.GLOperation == ReceiptGLOperation.Post)
                            || (entity.GLOperation == ReceiptGLOperation.ReviseEscrow))
                        {
                            PostOrder(entity.Order, true, entity.GLOperation == ReceiptGLOperation.ReviseEscrow, entity.Location);
                        }
                        else
                        {
                            StampDocumentImagesAsNecessary(entity.Order);
                        }

                        // PostGL, ReviseGL, VoidGL, UnVoidGL and UpdateEscrowBalances take a list
                        // of orders; here that list holds this single order.
                        List<Order> lOrders = new List<Order>();
                        lOrders.Add(entity.Order);

                        Closeout closeout = null;

                        // Applies only when posting a receipt that has no receipt number yet (null
                        // or 0). Any payment linked to a closeout that is neither cashier- nor
                        // supervisor-reconciled is unlinked by setting its CloseOutId to 0. It
                        // then takes no part in choosing the closeout below.
                        if (entity.GLOperation == ReceiptGLOperation.Post)
                        {
                            if ((entity.Receipt.ReceiptNumber ?? 0) == 0)
                            {
                                foreach (var rp in entity.Receipt.ReceiptPayments)
                                {
                                    if (rp.CloseOutId != null)
                                    {
                                        if (rp.CloseOutId > 0)
                                        {

                                            var closeOutId1 = rp.CloseOutId;

                                            var cc = false;
                                            closeout = null;

                                            if (closeOutId1 > 0)
                                            {
                                                closeout = _closeoutRepository.ById(((int)closeOutId1));
                                            }

                                            if (closeout != null)
                                            {
                                                if (closeout.CashierReconciled != null)
                                                {
                                                    cc = (bool)closeout.CashierReconciled;
                                                }

                                            }
                                            // Supervisor reconciliation counts only when cashier
                                            // reconciliation is missing or false. Either one being
                                            // true keeps the payment on its closeout.
                                            if (!cc)
                                            {
                                                if (closeout != null)
                                                {
                                                    if (closeout.SupervisorReconciled != null)
                                                    {
                                                        cc = (bool)closeout.SupervisorReconciled;
                                                    }
                                                }
                                            }

                                            if (!cc)
                                            {
                                                rp.CloseOutId = 0;
                                            }

                                        }
                                    }
                                }
                            }
                            
                        }

                        // Finds the closeout with the latest CloseoutDate among all payments that
                        // still carry a CloseOutId above 0. Missing dates count as DateTime's
                        // default value. On equal dates the first one found is kept. Example:
                        // payments on closeouts dated the 3rd and the 5th give the closeout dated
                        // the 5th.
                        Closeout latestCloseout = null;
                        long closeOutId = 0;

                        var cashierReconciled = false;

                        foreach (var rp in entity.Receipt.ReceiptPayments)
                        {
                            if(rp.CloseOutId != null)
                            {
                                if(rp.CloseOutId > 0)
                                {

                                    var lcloseOut = _closeoutRepository.ById(((int)rp.CloseOutId));

                                    if(latestCloseout != null)
                                    {
                                        if(latestCloseout.CloseoutDate.GetValueOrDefault() >= lcloseOut.CloseoutDate.GetValueOrDefault())
                                        {
                                            continue;
                                        }
                                    }
                                    latestCloseout = lcloseOut;
                                    
                                }
                            }
                        }


                        // The chosen closeout counts as reconciled when its CashierReconciled is
                        // true or, failing that, its SupervisorReconciled is true. A null flag
                        // counts as false.
                        if (latestCloseout != null)
                        {
                            if ((long)latestCloseout.Id > 0)
                            {
                                closeOutId = latestCloseout.Id;

                                if(latestCloseout.CashierReconciled != null)
                                {
                                    cashierReconciled = (bool)latestCloseout.CashierReconciled;
                                }

                                if (cashierReconciled == false)
                                {
                                    if (latestCloseout.SupervisorReconciled != null)
                                    {
                                        cashierReconciled = (bool)latestCloseout.SupervisorReconciled;
                                    }
                                }
                            }
                           
                        }


                         // Fallback for an unreconciled post of a receipt that has a real
                         // PriorCashierDate but no payment tied to a closeout. It takes the
                         // highest-numbered GL row with status "Q" and treats the receipt as
                         // reconciled when that row's ReceiptDate differs from PriorCashierDate.
                         // With no such row, the value stays false.
                         if (cashierReconciled == false)
                        {
                            if (entity.Receipt.PriorCashierDate != DateTime.MinValue && entity.Receipt.PriorCashierDate != null)
                            {
                                if (entity.GLOperation == ReceiptGLOperation.Post)
                                {
                                    var lRcptFound = false;

                                    foreach (var rp in entity.Receipt.ReceiptPayments)
                                    {
                                        if (rp.CloseOutId != null)
                                        {
                                            if (rp.CloseOutId > 0)
                                            {
                                                lRcptFound = true;
                                                break;

                                            }
                                        }
                                    }


                                    if (!lRcptFound)
                                    {
                                        var tmp = entity.Receipt.ReceiptGLs.OrderByDescending(x => x.ReceiptNumber).FirstOrDefault(x => x.GLStatus == "Q");
                                        if (tmp != null)
                                        {
                                            cashierReconciled = entity.Receipt.PriorCashierDate != tmp.ReceiptDate;
                                        }
                                    }
                                }
                            }
                        }

                        // Works out the business date for the new GL entries. It is the current
                        // time unless a closeout time is set and has already passed today. Then it
                        // becomes midnight of the next day, or of the following Monday on a
                        // Friday. Example: closeout time 17:00 and a Friday at 18:30 give Monday
                        // at 00:00.
                        var CloseOutDate = DateTime.Now;

                        var NewestCloseOutDateTime = CloseOutDate;

                        var closeOutTime = Setting.GetCloseoutTime;

                        if (closeOutTime != null)
                        {
                            if (NewestCloseOutDateTime.TimeOfDay > closeOutTime)
                            {
                                NewestCloseOutDateTime = NewestCloseOutDateTime.Date.AddDays(NewestCloseOutDateTime.Date.DayOfWeek == DayOfWeek.Friday ? 3 : 1);
                            }
                        }

                        CloseOutDate = NewestCloseOutDateTime;

                        if (closeOutId > 0)
                        {
                            closeout = _closeoutRepository.ById(((int)closeOutId));
                        }

                        // UseOriginalDate is asked before the next step forces cashierReconciled
                        // to true when no closeout was found. Swapping the two would change its
                        // answer.
                        var useOriginalDate = entity.Receipt.UseOriginalDate(cashierReconciled);

                        if (closeOutId == 0)
                        {
                            cashierReconciled = true;
                        }

                        // A credit card post needs a closeout. One is fetched or created for the
                        // cashiering user and the business date computed above, and per location
                        // when ForceCloseoutsPerLocation is set. This happens when no closeout was
                        // found or when the original date is not being used. PauseUOW is off
                        // during that call.
                        var hasAReceiptPayment = entity.Receipt.ReceiptPayments.Any(x => x.CreditCard == 1);

                        if (entity.GLOperation == ReceiptGLOperation.Post && hasAReceiptPayment)
                        {
                            if(closeOutId == 0 || !useOriginalDate)
                            {
                                _orderRepository.PauseUOW = false;
                                long lclose = 0;
                                if (Setting.ForceCloseoutsPerLocation)
                                {
                                    lclose = GetCloseOutId(GetUserIDForCashiering(entity), NewestCloseOutDateTime, entity.Location);
                                }
                                else
                                {
                                    lclose = GetCloseOutId(GetUserIDForCashiering(entity), NewestCloseOutDateTime);
                                }
                                closeOutId = lclose;
                                _orderRepository.PauseUOW = true;

                                
                            }
                        }


                        // Reloads the closeout for whatever id is now current, which may be the
                        // one just returned by GetCloseOutId. It stays the earlier value when
                        // closeOutId is 0.
                        if (closeOutId > 0)
                        {
                            closeout = _closeoutRepository.ById((int)closeOutId);
                        }

                        var lDeleteSameDayNonClosedGLEntries = Setting.GetDeleteSameDayNonClosedGLEntries();

                        // Escrow total for the receipt before any GL change. Post applies it as a
                        // debit (negative) to the agent, and Void gives it back as a credit.
                        // Revise and UnVoid work out their own amounts.
                        var receiptEscrowTotal = FeeCalculation.TotalReceiptEscrowAll(entity);

                        var oldEscrowBalance = 0.0m;

                        Agent lagent = null;

                        // The agent's balance before this operation is captured so
                        // UpdateEscrowBalances can record both the old and the new balance.
                        if (entity.Order.AgentId > 0)
                        {
                            lagent = _agentRepository.ById((long)entity.Order.AgentId);
                        }

                        if (lagent != null)
                        {
                            oldEscrowBalance = lagent.EscrowBalance ?? 0.0m;
                        }
                        

                        entity.Order.RaiseMessage("Processing GLs");
                        // The receipt is given the service's GL number source and GL amount
                        // function before any of its GL methods run.
                        entity.Receipt.GLNumbers = GLNumbers;
                        entity.Receipt.GetGLAmount = GetGLAmount;


                        // The Check payment type is used only by the check-request GL methods
                        // below. It is null if no payment type has the Check code.
                        var CheckPaymentType = PaymentTypes.FirstOrDefault(p => p.PaymentTypeCode == CPaymentTypeCodes.Check);

                        switch (entity.GLOperation)
                        {
                            case ReceiptGLOperation.Post:

                                // Location rules for a post: an empty receipt location takes the
                                // caller's location. An empty closeout location is filled and
                                // saved. If the closeout has a location that differs, ignoring
                                // case and surrounding spaces, the receipt and the order move to
                                // the closeout's location.
                                if(entity.Receipt.Location.IsEmpty())
                                {
                                    entity.Receipt.Location = entity.Location;
                                    entity.Order.Location = entity.Location;
                                }

                                if(closeout != null)
                                {
                                    if (closeout.Location.IsEmpty())
                                    {
                                        closeout.Location = entity.Location;
                                        _closeoutRepository.Modify(closeout);
                                    }
                                }

                                if (closeout != null)
                                {
                                    if (!closeout.Location.IsEmpty() && closeout.Location.NullSafeTrimToLower() != entity.Receipt.Location.NullSafeTrimToLower())
                                    {
                                        TraceLogging.LogInfo("Changing Receipt and Order Location From:" + entity.Receipt.Location + " To: " + closeout.Location);
                                        entity.Receipt.Location = closeout.Location;
                                        entity.Order.Location = closeout.Location;
                                    }
                                }
                                    

                                // Each payment's own closeout also gets the caller's location when
                                // it has none, in addition to the chosen closeout.
                                foreach (var rp in entity.Receipt.ReceiptPayments)
                                {
                                    if(rp.CloseOutId != null)
                                    {
                                        if(rp.CloseOutId > 0)
                                        {
                                            var closeout1 = _closeoutRepository.ById((int)rp.CloseOutId);

                                            if(closeout1 != null && closeout1.Location.IsEmpty())
                                            {
                                                closeout1.Location = entity.Location;
                                                _closeoutRepository.Modify(closeout1);
                                            }
                                        }
                                    }
                                }


                                // GL rows are written with the business date, the cashiering user,
                                // the chosen closeout and the reconciled flag. The post count then
                                // goes up by one, with null counting as 0, and the receipt is told
                                // its posted count changed.
                                entity.Receipt.PostGL(lOrders, CloseOutDate, GetUserIDForCashiering(entity), closeOutId, cashierReconciled);
                                entity.Receipt.PostCount = (entity.Receipt.PostCount ?? 0) + 1;
                                entity.Receipt.OnReceiptNumberPostedCountChange();
                          
                                    // Posting takes the receipt's escrow out of the agent's
                                    // balance. Example: an escrow total of 150 calls
                                    // AddToEscrowBalance with -150, and the old and new balances
                                    // are recorded on the receipt.
                                    if ((lagent != null))
                                    {
                                        AddToEscrowBalance(lagent, receiptEscrowTotal * -1);

                                        entity.Receipt.UpdateEscrowBalances(lOrders, oldEscrowBalance, receiptEscrowTotal * -1,
                                            lagent.EscrowBalance ?? 0.0m,
                                            lagent.Id, lagent.AgentName.NullSafeTrim(), true);
                                    }

                                // Web user subscription months are updated only when the receipt
                                // has no prior cashier date.
                                if(entity.Receipt.PriorCashierDate == null)
                                {
                                    CheckToUpdateWebUserSubscriptionMonths(entity);
                                    CheckToUpdateWebUserSubSubscriptionMonths(entity);
                                }
                                
                                break;
                            case ReceiptGLOperation.Revise:
                                
                                var totalGLChanged = 0.0m;

                                // A normal revision reverses everything, with payment id 0 and
                                // NSFOption.ReverseAll. ReviseGL returns the net GL change through
                                // totalGLChanged, and that amount, not the precomputed total, is
                                // applied to the agent's escrow.
                                if (!entity.IsNSFOrUnNSFRevision)
                                {
                                    entity.Receipt.ReviseGL(lOrders, CloseOutDate, GetUserIDForCashiering(entity),
                                        cashierReconciled, lDeleteSameDayNonClosedGLEntries,
                                        0, false, NSFOption.ReverseAll, ref totalGLChanged);

                                    if (lagent != null)
                                    {
                                        receiptEscrowTotal = totalGLChanged;
                                        AddToEscrowBalance(lagent, receiptEscrowTotal);

                                        entity.Receipt.UpdateEscrowBalances(lOrders, oldEscrowBalance, receiptEscrowTotal,
                                            lagent.EscrowBalance ?? 0.0m,
                                            lagent.Id, lagent.AgentName.NullSafeTrim(), true);
                                    }
                                }
                                else
                                {
                                    // An NSF or un-NSF revision works on one named payment, using
                                    // its NSF flag and the configured NSFOption. The net change is
                                    // again applied to escrow, here with the final
                                    // UpdateEscrowBalances flag set to false.
                                    entity.Receipt.ReviseGL(lOrders, CloseOutDate, GetUserIDForCashiering(entity),
                                        cashierReconciled, lDeleteSameDayNonClosedGLEntries,
                                        entity.NSFOrUnNSFRevisionPayment.Id,
                                        entity.NSFOrUnNSFRevisionPayment.NSF.GetValueOrDefault(), Setting.NSFOption, ref totalGLChanged);

                                    if (lagent != null)
                                    {
                                        AddToEscrowBalance(lagent, totalGLChanged);

                                        entity.Receipt.UpdateEscrowBalances(lOrders, oldEscrowBalance, totalGLChanged,
                                            lagent.EscrowBalance ?? 0.0m,
                                            lagent.Id, lagent.AgentName.NullSafeTrim(), false);
                                    }
                                }
                                break;
                            case ReceiptGLOperation.Void:
                                // Voiding returns the receipt's escrow total to the agent as a
                                // positive amount, the opposite of the debit made when posting.
                                entity.Receipt.VoidGL(lOrders, CloseOutDate, GetUserIDForCashiering(entity),
                                    cashierReconciled, lDeleteSameDayNonClosedGLEntries, closeOutId);
                                if (lagent != null)
                                {
                                    AddToEscrowBalance(lagent, receiptEscrowTotal);

                                    entity.Receipt.UpdateEscrowBalances(lOrders, oldEscrowBalance, receiptEscrowTotal,
                                        lagent.EscrowBalance ?? 0.0m,
                                        lagent.Id, lagent.AgentName.NullSafeTrim(), true);
                                }


                            // After a void, each payment whose type uses a payment provider is
                            // voided with the vendor. Provider settings for the location are
                            // loaded once, on the first such payment.
                            CreditCardProviderSetting vCCSettings = null;
                                foreach(var rcptpay in entity.Receipt.ReceiptPayments)
                                {
                                    if (PaymentTypeUsesPaymentProvider(rcptpay.PaymentTypeId))
                                    {
                                        if(vCCSettings == null)
                                        {
                                           vCCSettings = GetCCSettings(entity.Location);
                                        }

                                        CreditCardProvider.SetupSettings(vCCSettings);
                                        var vervrString = CreditCardProvider.VoidPaymentWithVendor(rcptpay);

                                        // Vendor replies other than the not-supported marker and
                                        // an empty string are added to PostInformationalMessage
                                        // for the caller.
                                        if(vervrString != _cNotSupported && vervrString != string.Empty)
                                        {
                                            entity.PostInformationalMessage += ("  " + vervrString).Trim();
                                        }
                                    }
                                }

                                break;
                            case ReceiptGLOperation.UnVoid:
                                entity.Receipt.UnVoidGL(lOrders, CloseOutDate, GetUserIDForCashiering(entity),
                                    cashierReconciled, lDeleteSameDayNonClosedGLEntries, closeOutId);
                                if (lagent != null)
                                {
                                    // UnVoid works out the escrow total again after UnVoidGL and
                                    // takes it from the agent, the same way a post does.
                                    receiptEscrowTotal = FeeCalculation.TotalReceiptEscrowAll(entity);
                                    AddToEscrowBalance(lagent, receiptEscrowTotal * -1);

                                    entity.Receipt.UpdateEscrowBalances(lOrders, oldEscrowBalance, receiptEscrowTotal * -1,
                                        lagent.EscrowBalance ?? 0.0m,
                                        lagent.Id, lagent.AgentName.NullSafeTrim(), true);
                                }
                                break;
                            case ReceiptGLOperation.AssignReceiptNumber:
                                
                                // Check-request operations start from a zero escrow amount and no
                                // agent, so the agent's escrow balance is left unchanged.
                                receiptEscrowTotal = 0.0m;

                                if (receiptEscrowTotal == 0)
                                {
                                    lagent = null;
                                }
                                oldEscrowBalance = 0.0m;

                                // The check request takes the caller's location when it has none.
                                // Its GL entries are then posted, and a check request number is
                                // assigned only if it has none (null or 0).
                                if(entity.CheckRequest.Location.IsEmpty())
                                {
                                    entity.CheckRequest.Location = entity.Location;
                                }

                                entity.CheckRequest.PostGL(CloseOutDate, GetUserIDForCashiering(entity),
                                    CheckPaymentType, false, entity.Order);

                                if (entity.CheckRequest.CheckRequestNumber is null or 0)
                                {
                                    AssignCheckRequestNumber(entity.CheckRequest);
                                }
                                if (lagent != null)
                                {
                                    AddToEscrowBalance(lagent, receiptEscrowTotal * -1);

                                    entity.CheckRequest.UpdateEscrowBalances(oldEscrowBalance, receiptEscrowTotal * -1,
                                        lagent.EscrowBalance ?? 0.0m,
                                        lagent.Id, lagent.AgentName.NullSafeTrim());
                                }

                                // A refund record for the approval queue is created only when some
                                // refund approval level matches the order type's numeric value.
                                // Its fields come from the check request, and its valid date comes
                                // from the setting for its queue check type.
                                if (RefundApprovalLevels.Any(x => x.CheckTypeId == (int)entity.Order.OrderType))
                                {
                                    var refund = new Refund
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
                                    refund.ValidDate = Setting.GetValidDateForApprovalQueue(refund.ApprovalQueueCheckType);

                                    _refundRepository.Add(refund);
                                }
                                break;
                            case ReceiptGLOperation.AssignCheckRequestNumber:
                                receiptEscrowTotal = 0.0m;
                                if (receiptEscrowTotal == 0)
                                {
                                    lagent = null;
                                }
                                oldEscrowBalance = 0.0m;
                                // Assigning a check request number revises the check request's GL
                                // entries using the Check payment type.
                                entity.CheckRequest.ReviseGL(CloseOutDate, GetUserIDForCashiering(entity),
                                    CheckPaymentType, entity.Order);

                                if (lagent != null)
                                {
                                    AddToEscrowBalance(lagent, receiptEscrowTotal);

                                    entity.CheckRequest.UpdateEscrowBalances(oldEscrowBalance,
                                        receiptEscrowTotal,
                                        lagent.EscrowBalance ?? 0.0m,
                                        lagent.Id, lagent.AgentName.NullSafeTrim());
                                }
                                break;

                            case ReceiptGLOperation.VoidCheckRequestNumber:
                                receiptEscrowTotal = 0.0m;
                                if (receiptEscrowTotal == 0)
                                {
                                    lagent = null;
                                }
                                oldEscrowBalance = 0.0m;
                                // Voiding a check request number voids the check request's GL
                                // entries. Unvoiding restores them.
                                entity.CheckRequest.VoidGL(CloseOutDate, GetUserIDForCashiering(entity), CheckPaymentType, entity.Order);
                                if (lagent != null)
                                {
                                    AddToEscrowBalance(lagent, receiptEscrowTotal);

                                    entity.CheckRequest.UpdateEscrowBalances(oldEscrowBalance, receiptEscrowTotal,
                                        lagent.EscrowBalance ?? 0.0m,
                                        lagent.Id, lagent.AgentName.NullSafeTrim());
                                }

                                break;
                            case ReceiptGLOperation.UnVoidCheckRequestNumber:
                                entity.CheckRequest.UnVoidGL(CloseOutDate, GetUserIDForCashiering(entity),
                                    CheckPaymentType, entity.Order);
                                receiptEscrowTotal = 0.0m;
                                if (receiptEscrowTotal == 0)
                                {
                                    lagent = null;
                                }
                                oldEscrowBalance = 0.0m;
                                if (lagent != null)
                                {
                                    AddToEscrowBalance(lagent, receiptEscrowTotal * -1);

                                    entity.CheckRequest.UpdateEscrowBalances(oldEscrowBalance,
                                        receiptEscrowTotal * -1,
                                        lagent.EscrowBalance ?? 0.0m,
                                        lagent.Id, lagent.AgentName.NullSafeTrim());
                                }
                                break;
                        }

                        // Relies on the enum order: operations ranked at or above
                        // AssignReceiptNumber are check-request operations. Their GL rows that
                        // have a receipt number above 0 are added to the repository.
                        if (entity.CheckRequest != null && entity.GLOperation >= ReceiptGLOperation.AssignReceiptNumber)
                        {
                            foreach (var gl in entity.CheckRequest.ReceiptGLs.Where(r => r.ReceiptNumber > 0))
                            {
                                _receiptGLRepository.Add(gl);
                            }
                        }

                        try
                        {

                            // ProcessMessage is cleared before the save, so any message found
                            // afterwards comes from this save. A non-blank message is turned into
                            // a CreditCardException in the finally block.
                            entity.Receipt.ProcessMessage = null;
                            SaveReceipt(entity.Receipt, entity.GLOperation == ReceiptGLOperation.Post, entity.Order);

                            // Fee sequence numbers are assigned either from the numbers loaded
                            // into memory at the start of the transaction or directly, as
                            // AssignSequenceNumbersFromMemory chooses. In both cases they are
                            // finalized afterwards.
                            var assignChecker = AssignSequenceNumbersFromMemory
                                ? (Action<Order>)AssignFeeSequenceNumbersFromMemory
                                : AssignFeeSequenceNumbers;
                            assignChecker(entity.Order);
                            FinalizeSequencNumbers();
                        }
                        finally
                        {
                            // The order is saved even when the receipt save or numbering throws.
                            // The CreditCardException thrown here would replace an earlier
                            // exception still in flight.
                            SaveOrder(entity.Order, true);

                            if (!string.IsNullOrWhiteSpace(entity.Receipt.ProcessMessage))
                            {
                                throw new CreditCardException(entity.Receipt.ProcessMessage);
                            }
                        }
                    }


                    // SequenceNumbers is the only operation handled here, by assigning sequence
                    // numbers to the order for the caller's location.
                    if (entity.GLOperation == ReceiptGLOperation.SequenceNumbers)
                    {
                        AssignSequenceNumbers(entity.Order, false, entity.Location, true);
                    }

                   

                    // Commits all the work done inside the transaction scope. The scope itself is
                    // completed only afterwards, by CommitTransaction.
                    _orderRepository.PauseUOW = false;
                    _orderRepository.UnitOfWork.CommitAndRefreshChanges();
                    
                if(entity.GLOperation > ReceiptGLOperation.None)
                {

                        TraceLogging.LogInfo("SaveOrderReceipt - PRE-Commit Order=" + entity?.Order?.Id + "  iNumRetrysPerformed=" + iNumRetrysPerformed);

                        entity.Order.RaiseMessage("Committing Transaction");
                        // Ledgers are updated from the receipt just before the transaction
                        // commits, so they are part of the same atomic change.
                        entity.Order.UpdateLedgers(true, entity.Receipt);
                        _orderRepository.CommitTransaction(trans);
                        TraceLogging.LogInfo("SaveOrderReceipt - Committed Order=" + entity?.Order?.Id + "  iNumRetrysPerformed=" + iNumRetrysPerformed);

                        _orderRepository.PauseUOW = true;

                        TraceLogging.LogInfo("SaveOrderReceipt - BEFORE STAMPING Order=" + entity?.Order?.Id + "  iNumRetrysPerformed=" + iNumRetrysPerformed);

                        // Stamping images and the deed share run after the commit. A failure here
                        // is only logged and PauseUOW is reset, so the committed post stands and
                        // the method carries on.
                        try
                        {
                        StampDocumentImagesAsNecessary(entity.Order);

                        HandleDeedSVQShare(entity.Order);

                        TraceLogging.LogInfo("SaveOrderReceipt - AFTER STAMPING Order=" + entity?.Order?.Id + "  iNumRetrysPerformed=" + iNumRetrysPerformed);

                        SaveOrder(entity.Order);
                        TraceLogging.LogInfo("SaveOrderReceipt - AFTER IMAGES SAVED Order=" + entity?.Order?.Id + "  iNumRetrysPerformed=" + iNumRetrysPerformed);
                        


                        _orderRepository.PauseUOW = false;
                        _orderRepository.UnitOfWork.CommitAndRefreshChanges();
                        TraceLogging.LogInfo("SaveOrderReceipt - Order=" + entity?.Order?.Id + " order saved after stamping iNumRetrysPerformed=" + iNumRetrysPerformed);
                        }
                        catch (Exception stampEx)
                        {
                            _orderRepository.PauseUOW = false;
                            TraceLogging.LogInfo("SaveOrderReceipt - Order=" + entity?.Order?.Id + " stamping after commit failed Exception=" + stampEx);
                        }
                }


                    // Queue routing runs for every operation, including None, once the order is
                    // saved.
                    if (entity.Order.Process.IsCentralizedWorkflow)
                    {
                        ProcesOrderForQ(entity.Order);
                    }


                    // For a BelmeTro order, the order is put in the configured queue. Once posted,
                    // its prep queue item is completed, and documents may also be auto-indexed or
                    // auto-verified as the settings say.
                    if (entity.Order.BelmeTroOrder.GetValueOrDefault())
                    {
                        PutOrderInQIfNeeded(entity.Order, Setting.BelmeTroQueueType);

                        if (entity.Order.IsPosted())
                        {
                            MarkSpecificQCompleteIfNeeded(entity.Order, QueueItemType.belmeTroPrep);
                            // When BelmeTros are kept out of auto-index, each document not marked
                            // excluded is set to index status 2 and credited to the user who
                            // recorded it. Its cataloging item is closed, and it is sent to the
                            // verify queue if the document rules call for it.
                            if (Setting.GetPreventbelmeTrosGoingToAutoIndex)
                            {
                                var allDocs = entity.Order.Documents.Where(doc => doc.ExcludeFromBelmeTros != 1);

                                foreach (var document in allDocs)
                                {
                                    document.IndexStatus = 2;
                                    document.IndexDate = DateTime.Now;
                                    document.IndexByUserId = document.RecordByUserId;
                                    MarkSpecificQCompleteIfNeeded(document, QueueItemType.Cataloging);

                                    if (Domain.MainModule.Entities.DocumentQ.ShouldPutDocumentInVerifyQ(document))
                                    {
                                        PutDocumentInVerifyQ(document);
                                    }
                                }
                            }
                            // Auto-verify on post: each unindexed document is indexed as above,
                            // and each unverified one is given status "V", credited to its
                            // recording user and queued for verify.
                            if (Setting.BelmeTroAutoVerifyOnPost)
                            {
                                foreach (var document in entity.Order.Documents)
                                {
                                    if (!document.IsIndexed())
                                    {
                                        document.IndexStatus = 2;
                                        document.IndexDate = DateTime.Now;
                                        document.IndexByUserId = document.RecordByUserId;
                                        MarkSpecificQCompleteIfNeeded(document, QueueItemType.Cataloging);
                                    }

                                    if (!document.IsVerified())
                                    {
                                        document.VerifyByUserId = document.RecordByUserId;

                                        document.VerifyDate = DateTime.Now;
                                        document.Status = "V";
                                        PutDocumentInVerifyQ(document);

                                        MarkSpecificQCompleteIfNeeded(document, QueueItemType.Verifying);
                                    }
                                }
                            }
                        }
                    }

                    // Outside the centralized workflow, a posted order whose image QC is not
                    // complete goes into the QC queue, but only when the QC setting covers the
                    // order process.
                    if (!entity.Order.Process.IsCentralizedWorkflow && Setting.QCFullServiceType == QCFullServiceType.QCAndOrderProcess &&
                             entity.Order.IsPosted() && !entity.Order.IsImageQCProcessComplete())
                    {
                        PutOrderInQIfNeeded(entity.Order, QueueItemType.QC);
                    }

                    // The order's bin is cleared once the return process is complete for a
                    // ReturnMail order.
                    if (!string.IsNullOrWhiteSpace(entity.Order.Bin) && entity.Order.IsReturnProcessComplete() && entity.Order.Process.Process == ProcessQueue.ReturnMail)
                    {
                        ClearBin(entity.Order);
                    }

                    var tmEnd = DateTime.Now;
                    var tsDuration = tmEnd.Subtract(tmStart);

                    // Adds up the image count of every document for the timing log. Example:
                    // documents with 3 and 2 images give Pages Count=5.
                    var imageCounter = 0L;
                    foreach (var lDoc in entity.Order.Documents)
                    {
                        imageCounter += lDoc.DocumentImages.Count();
                    }


                    TraceLogging.LogInfo(String.Format("--> SaveOrderReceipt Time: {1} Miliseconds  ({0} Seconds)  Document Count={2}  Pages Count={3}", tsDuration.TotalSeconds, tsDuration.TotalMilliseconds, entity.Order.Documents.Count(), imageCounter));
                    TraceLogging.LogInfo("____________________________________________________________________________________________________________________");
                    TraceLogging.LogInfo("");
                    return entity;

                }
                catch (Exception e)
                {
                    // PauseUOW is switched off first, so later saves by this service are not left
                    // paused after a failure.
                    _orderRepository.PauseUOW = false;
                    var CCException = e is CreditCardException;
                    if (entity.GLOperation > ReceiptGLOperation.None)
                    {

                        TraceLogging.LogInfo("SaveOrderReceipt - Order=" + entity?.Order?.Id + " Rollback iNumRetrysPerformed=" + iNumRetrysPerformed + " Exception = " + e);

                        // The transaction is rolled back when one exists. Otherwise the order's
                        // DataInGoodState is set back to true.
                        if (trans != null)
                        {
                            TraceLogging.LogInfo("RollbackStart");
                            _orderRepository.RollBackTransaction(trans);
                        }
                        else
                        {
                            TraceLogging.LogInfo("NonTransException");
                            entity.Order.DataInGoodState = true;
                        }


                        // A credit card failure is not rethrown. The caller gets the entity back
                        // after the rollback, so no GL changes from this call are kept.
                        if (CCException)
                        {
                            return entity;
                        }

                        // This sequence-number conflict message is passed on without wrapping, so
                        // the caller can match its exact text. Every other error is wrapped with a
                        // "SaveOrderReceipt: " prefix.
                        if (e.Message == "Sequence number is assigned after order, from other post")
                        {
                            TraceLogging.LogInfo("SaveOrderReceipt - CFN already assigned - Order=" + entity?.Order?.Id + " Exception=" + e);

                            throw e;
                        }
                        else
                        {
                            TraceLogging.LogInfo("SaveOrderReceipt - Order=" + entity?.Order?.Id + " iNumRetrysPerformed=" + iNumRetrysPerformed + " Exception=" + e);

                            throw new Exception("SaveOrderReceipt: " + (e as Exception).Message, e); // throw back the exception to the client end
                        }
                    }
                    else
                    {
                        // Without a GL operation there is no transaction to roll back. Credit card
                        // failures still return the entity, and any other error is wrapped and
                        // rethrown.
                        if (CCException)
                        {
                            return entity;
                        }

                        TraceLogging.LogInfo("SaveOrderReceipt - Order=" + entity?.Order?.Id + " iNumRetrysPerformed=" + iNumRetrysPerformed + " CCException=" + e);

                        throw new Exception("SaveOrderReceipt: " + (e as Exception).Message, e); // throw back the exception to the client end
                    }

                    
                }
        }



    }
}
