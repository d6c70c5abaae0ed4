/*
 * Runs a receipt's pending card payments through the configured card provider, saving each
 * payment, and manages cashier closeouts: it finds or opens the current closeout for a cashier and
 * date, and totals system cash and check amounts against the counted totals. The card methods load
 * settings through GetCCSettings and push them into CreditCardProvider before any provider call.
 * They then gather each payment's error message into receipt.ProcessMessage, and a settings error
 * replaces that message instead. The closeout methods read through _receiptsForOrderRepository and
 * write through _closeoutRepository, committing after each change.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService
    {
        #region methods

        #region recnumToPayment

        /// <summary>
        /// Payments flagged PaidCreditCardPaidBeforePost are skipped and not saved. Every other
        /// payment is either sent to the provider or reset to success if it was already accepted,
        /// then saved and committed on its own. Because of this, a payment handled earlier in the
        /// loop stays persisted even if a later one throws.
        /// </summary>
        private void ProcessCreditCardPayments(
            Receipt receipt
            , Order order
            , List<ReceiptPayment> tReceiptPayments
            , Action<string> externalCreditCard
            , bool getOutsideCCFee
            , string location
            , long loggedInUser
        )
        {
            TraceLogging.LogInfo("ProcessCreditCardPayments");
            var creditCardSetting = GetCCSettings(location);
            // A null list gives a null count, which fails the comparison just like an empty list
            // does. Either case goes to the else branch, which copies ErrorText into
            // ProcessMessage even when that text is blank.
            if (String.IsNullOrWhiteSpace(creditCardSetting.ErrorText) && tReceiptPayments?.Count > 0)
            {
                TraceLogging.LogInfo("ProcessCreditCardPayments - loop through pending payments");

                // The provider is configured once for the whole loop and is given the payment
                // repository so it can work with the same records.
                CreditCardProvider.SetupSettings(creditCardSetting);
                CreditCardProvider.SetReceiptPaymentRepository(_receiptPaymentRepository);
                foreach (var payment in tReceiptPayments)
                {
                    if (payment.PaidCreditCardPaidBeforePost)
                    {
                        TraceLogging.LogInfo("ProcessCreditCardPayments - PaidCreditCardPaidBeforePost");
                        continue;
                    }

                    // The order id, not the receipt id, is sent to the provider as the receipt
                    // reference.
                    payment.ReceiptNumberForCreditCardProvider = order.Id.ToString();
                    // A payment with no card details gets a fresh CreditCardInformation marked as
                    // a counter payment, so the assignments below have an object to write to.
                    if (payment.CreditInfo == null)
                    {
                        payment.CreditInfo = new Domain.MainModule.Entities.Business.Aggregates.Payment.CreditCardInformation();
                        payment.CreditInfo.Channel = "Counter";
                    }

                    if (getOutsideCCFee)
                    {
                        // This works on the whole receipt, not the current payment, and it runs on
                        // each loop pass that reaches this point.
                        UpdatePaymentsWithOutSideCreditCardFees(receipt);
                    }

                    payment.CreditInfo.TermID = GetTerminalID();
                    payment.CreditInfo.ExternalCreditCardAction = externalCreditCard;

                    // Clearing these means only messages from this run can reach the
                    // ProcessMessage built after the loop.
                    payment.CreditInfo.Response = null;
                    payment.CreditInfo.ErrorMessage = null;


                    TraceLogging.LogInfo("ProcessCreditCardPayments - Check to see if already accepted");
                    // The provider is called only for a non-external payment that the provider has
                    // not already accepted and that has no authorization code yet. Anything else
                    // is treated as already paid.
                    if (!payment.ExternalPayment && !payment.CreditCardProviderAlreadyAccepted() && String.IsNullOrWhiteSpace(payment.AuthorizationCode))
                    {
                        TraceLogging.LogInfo("ProcessCreditCardPayments - call provider to process start");
                        payment.LoggedInUserID = loggedInUser;
                        // The provider receives the cashier's trimmed name fields. If no user with
                        // a positive id is found, a label built from the numeric id is used
                        // instead.
                        var user = GetUserByID(loggedInUser);
                        if (user != null && user.Id > 0)
                        {
                            payment.LoggedInUserName = user.UserName.NullSafeTrim();
                            payment.LoggedInUserFirstName = user.FirstName.NullSafeTrim();
                            payment.LoggedInUserLastName = user.LastName.NullSafeTrim();
                        }
                        else
                        {
                            //fallback if user cannot be found - if no value is set in system error will through
                            payment.LoggedInUserName = "User ID: " + loggedInUser;
                        }

                        // In local-host test mode the provider is never called. Fixed approval
                        // values are written, and the status "SUCCESS" sends the payment down the
                        // approved path below.
                        if (!creditCardSetting.CreditCardProviderLocalHostTestMode)
                        {
                            CreditCardProvider.ProcessPayment(payment, receipt, order);
                        }
                        else
                        {
                            payment.Status = "SUCCESS";
                            payment.AuthorizationCode = "TEST1234";
                            payment.ReferenceNumber = payment.ReferenceNumber + "  AuthCode=" + payment.AuthorizationCode;
                            payment.ReferenceNumber = "REF#1234";
                            payment.PaymentToken = "TESTTOKEN";

                            TraceLogging.LogInfo("***********************************************");
                            TraceLogging.LogInfo("Setting.CreditCardProviderLocalHostTestMode is true, therefore the Provider was not called.  Rather hardcoded payment.AuthorizationCode is TEST1234.");
                            TraceLogging.LogInfo("***********************************************");
                        }
                        TraceLogging.LogInfo("ProcessCreditCardPayments - call provider to process end");
                    }
                    else
                    {
                        TraceLogging.LogInfo("ProcessCreditCardPayments - was already accepted, set status");
                        // An accepted payment whose run was cut short gets its status set back to
                        // success, so it is recorded as paid rather than charged again.
                        payment.UpdateReceiptPaymentToSuccessStatus(); //system crashed so just resest this since credit card runs can get reset if system crashes
                    }


                    var msg = string.Empty;

                    // The status is trimmed and uppercased before the comparison, so the
                    // provider's casing or padding does not matter. Only the success case adds the
                    // payment to the provider-paid list.
                    if (payment.Status.NullSafeTrim().ToUpper() == ReceiptPaymentApproved.SuccessStatus)
                    {
                        payment.AddToPaymentProviderPaidList();
                        if (!String.IsNullOrWhiteSpace(payment.ReferenceNumber))
                        {
                            // Approval logs show the reference number and only whether a token
                            // came back, never the token itself.
                            msg = "ProcessCreditCardPayments - approved refnum=" + payment?.ReferenceNumber;
                            if (!String.IsNullOrWhiteSpace(payment.PaymentToken))
                            {
                                msg = string.Format(
                                    "ProcessCreditCardPayments.  approved refnum={0} token received"
                                    , payment.ReferenceNumber
                                );
                            }
                        }
                    }
                    else
                    {
                        msg = "ProcessCreditCardPayments - denied";
                    }

                    TraceLogging.LogInfo(msg);

                    TraceLogging.LogInfo("ProcessCreditCardPayments - save payment record start");
                    // An Id of 0 marks a payment not yet stored. Denied payments are saved as
                    // well, so their status and error are kept.
                    if (payment.Id == 0)
                    {
                        _receiptPaymentRepository.Add(payment);
                    }
                    else
                    {
                        _receiptPaymentRepository.Modify(payment);
                    }
                    _receiptPaymentRepository.UnitOfWork.CommitAndRefreshChanges();
                    TraceLogging.LogInfo("ProcessCreditCardPayments - save payment record end");


                }

                TraceLogging.LogInfo("ProcessCreditCardPayments - loop through payments done");

                // Builds one line per payment that has a non-blank ErrorMessage, in the form
                // "description - amount - error"; for example, a "Visa" payment of 25.00 with
                // error "Declined" yields "Visa - 25.00 - Declined". The description comes from
                // PaymentTypes via First, which throws if the payment's type id is not in the
                // list. Skipped payments keep any ErrorMessage they already carried, since their
                // fields were not cleared.
                receipt.ProcessMessage = String.Join(Environment.NewLine, tReceiptPayments.Where(x => !string.IsNullOrWhiteSpace(x.CreditInfo?.ErrorMessage))
                                                                                     .Select(x => PaymentTypes.First(t => t.Id == x.PaymentTypeId.GetValueOrDefault()).Description + " - " + x.PaymentAmount + " - " + x.CreditInfo.ErrorMessage).ToArray());

                TraceLogging.LogInfo("ProcessCreditCardPayments - ProcessMessage = " + receipt.ProcessMessage);
            }
            else
            {
                TraceLogging.LogInfo("ProcessCreditCardPayments - error -" + creditCardSetting.ErrorText);
                receipt.ProcessMessage = creditCardSetting.ErrorText;
            }
        }



        /// <summary>
        /// Loads the "emvmap" lookup list on first use and caches it in _emvmap. A later call
        /// fetches it again only if the cached value is still null.
        /// </summary>
        private List<LookupList> GetEMVMap()
        {
            if (_emvmap == null)
            {
                _emvmap = LookupRetriever.GetLookups("emvmap");
            }

            return _emvmap;
        }
        #endregion

        #region credit card extenal provider
        /// <summary>
        /// Settings are read without a location and applied only when they carry no error. The
        /// provider is then rejected if it is null or its type name contains
        /// "unknowncreditcardprovider"; otherwise the void is handed to the provider and its string
        /// result is returned.
        /// </summary>
        public string VoidPaymentWithVendor(ReceiptPayment payment)
        {
            //setting
            var creditCardSetting = GetCCSettings();
            if (String.IsNullOrWhiteSpace(creditCardSetting.ErrorText))
            {
                CreditCardProvider.SetupSettings(creditCardSetting);
            }

            if (CreditCardProvider == null || CreditCardProvider.ToString().ToLower().Contains("unknowncreditcardprovider"))
            {
                throw new Exception("Setting CreditCardProvider has invalid value");
            }

            return CreditCardProvider.VoidPaymentWithVendor(payment);
        }
        /// <summary>
        /// Requests tokens for the receipt's payments that have card details and a payment type
        /// matching "creditonlinetoken". InitFeeCalculationClass runs first so that FeeCalculation
        /// can do that type check. Only payments that come back as successful are saved.
        /// </summary>
        public void GetTokenFromProvider(ReceiptPayment receiptPaymentNotUsed, Receipt receipt, Order order)
        {
            TraceLogging.LogInfo("GetTokenFromProvider");
            var creditCardSetting = GetCCSettings();
            InitFeeCalculationClass();
            if (String.IsNullOrWhiteSpace(creditCardSetting.ErrorText))
            {
                // This is a deferred query over receipt.ReceiptPayments, so it runs again both in
                // the loop and when ProcessMessage is built.
                var payments = receipt.ReceiptPayments.Where(
                    x => x.CreditInfo != null && FeeCalculation.CheckPaymentType(x.PaymentTypeId.GetValueOrDefault(0), "creditonlinetoken")
                );

                TraceLogging.LogInfo("GetTokenFromProvider - loop through payments");

                CreditCardProvider.SetupSettings(creditCardSetting);
                foreach (var payment in payments)
                {
                    // As in ProcessCreditCardPayments, the order id is the reference, and the old
                    // response and error are cleared before the provider call.
                    payment.ReceiptNumberForCreditCardProvider = order.Id.ToString();

                    payment.CreditInfo.Response = null;
                    payment.CreditInfo.ErrorMessage = null;


                    CreditCardProvider.GetTokenFromProvider(payment, receipt, order);

                    // This check is exact and case-sensitive, unlike the trimmed, uppercased check
                    // in ProcessCreditCardPayments. A failed attempt is not saved, but its
                    // ErrorMessage still reaches ProcessMessage.
                    if (payment.Status == "SUCCESS")
                    {
                        TraceLogging.LogInfo("GetTokenFromProvider - save payment record start");
                        // New entities are detected with IsTransient here, rather than by checking
                        // for an Id of 0.
                        if (payment.IsTransient())
                        {
                            _receiptPaymentRepository.Add(payment);
                        }
                        else
                        {
                            _receiptPaymentRepository.Modify(payment);
                        }
                        _receiptPaymentRepository.UnitOfWork.CommitAndRefreshChanges();

                        TraceLogging.LogInfo("GetTokenFromProvider - save payment record end");
                    }

                }
                TraceLogging.LogInfo("ProcessCreditCardPayments - loop through payments done");

                receipt.ProcessMessage = String.Join(Environment.NewLine, payments.Where(x => !string.IsNullOrWhiteSpace(x.CreditInfo.ErrorMessage))
                                                                                     .Select(x => PaymentTypes.First(t => t.Id == x.PaymentTypeId.GetValueOrDefault()).Description + " - " + x.PaymentAmount + " - " + x.CreditInfo.ErrorMessage).ToArray());
            }
            else
            {
                TraceLogging.LogInfo("ProcessCreditCardPayments - error -" + creditCardSetting.ErrorText);
                receipt.ProcessMessage = creditCardSetting.ErrorText;
            }
        }

        public void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order)
        {
        }

        #endregion

        /// <summary>
        /// Returns this cashier's closeouts that the cashier has not reconciled (flag null or
        /// false), dated from the configured start date up to the current time, excluding that time
        /// itself. When the setting is missing or cannot be parsed, it returns null rather than an
        /// empty list.
        /// </summary>
        public List<Closeout> GetDaysNotClosedOutCheck(long userID)
        {
            var reconChkDate = Setting.UnreconciledCheckoutDateCheck;
            DateTime startDate = DateTime.MinValue;
            // TryParse leaves startDate at MinValue when it fails, so the single check below
            // covers both an absent setting and a bad one.
            DateTime.TryParse(reconChkDate, out startDate);

            if (startDate != DateTime.MinValue)
            {
                return _closeoutRepository.GetFilteredElements(x =>
                                                               (!x.CashierReconciled.HasValue || x.CashierReconciled.Value == false) &&
                                                               (x.CashierUserId.HasValue && x.CashierUserId.Value == userID) &&
                                                               x.CloseoutDate < DateTime.Now && x.CloseoutDate >= startDate
                ).ToList();
            }
            return null;
        }

        /// <summary>
        /// Passes an empty location to the repository. It returns the open closeout with the
        /// highest sequence, meaning one reconciled by neither cashier nor supervisor. If none is
        /// open, it creates a new one numbered one above the highest existing sequence.
        /// </summary>
        public long GetCloseOutId(long cashierId, DateTime date)
        {
            var closeOutItems = _receiptsForOrderRepository.GetCloseOutId(cashierId, date, "");
            var id = 0L;
            // With a descending sort on a nullable sequence, closeouts whose sequence is null come
            // last.
            foreach (var closeOutItem in closeOutItems.OrderByDescending(t => t.CloseoutSequence))
            {
                if (!closeOutItem.CashierReconciled.GetValueOrDefault())
                {
                    if (!closeOutItem.SupervisorReconciled.GetValueOrDefault())
                    {
                        id = closeOutItem.Id;
                        break;
                    }
                }
            }
            if (id == 0)
            {
                var sequence = -1;
                // Only the first item of this sorted list is read, which gives the maximum
                // sequence. The start value of -1 means a cashier with no numbered closeouts gets
                // sequence 0. For example, existing sequences 0 and 1, both reconciled, produce a
                // new closeout with sequence 2.
                foreach (var closeOutItem in closeOutItems.Where(t => t.CloseoutSequence.HasValue).OrderByDescending(t => t.CloseoutSequence.Value))
                {
                    sequence = closeOutItem.CloseoutSequence.Value;
                    break;
                }

                ++sequence;

                var closeOut = Closeout.CreateNew();
                closeOut.CashierUserId = cashierId;
                closeOut.CloseoutDate = date;
                closeOut.CloseoutSequence = sequence;

                _closeoutRepository.Add(closeOut);
                _closeoutRepository.UnitOfWork.CommitAndRefreshChanges();
                // The id is read only after the commit, so the method returns the id of the saved
                // record.
                id = closeOut.Id;


            }

            return id;
        }

        /// <summary>
        /// Uses the same lookup-or-create logic as the public overload, but it queries by location
        /// and stamps that location on any closeout it creates.
        /// </summary>
        private long GetCloseOutId(long cashierId, DateTime date, string location)
        {
            var closeOutItems = _receiptsForOrderRepository.GetCloseOutId(cashierId, date, location);
            var id = 0L;
            foreach (var closeOutItem in closeOutItems.OrderByDescending(t => t.CloseoutSequence))
            {
                if (!closeOutItem.CashierReconciled.GetValueOrDefault())
                {
                    if (!closeOutItem.SupervisorReconciled.GetValueOrDefault())
                    {
                        id = closeOutItem.Id;
                        break;
                    }
                }
            }
            if (id == 0)
            {
                var sequence = -1;
                foreach (var closeOutItem in closeOutItems.Where(t => t.CloseoutSequence.HasValue).OrderByDescending(t => t.CloseoutSequence.Value))
                {
                    sequence = closeOutItem.CloseoutSequence.Value;
                    break;
                }

                ++sequence;

                var closeOut = Closeout.CreateNew();

                closeOut.CashierUserId = cashierId;
                closeOut.CloseoutDate = date;
                closeOut.CloseoutSequence = sequence;
                closeOut.Location = location;

                _closeoutRepository.Add(closeOut);
                _closeoutRepository.UnitOfWork.CommitAndRefreshChanges();
                id = closeOut.Id;

            }
            return id;
        }

        /// <summary>
        /// Recomputes the closeout's system totals from the payments stored under its id.
        /// </summary>
        public void SetSystemPaymentsForCloseout(Closeout closeout)
        {
            SystemPaymentsForCloseout(closeout);
        }

        /// <summary>
        /// Recomputes the system totals from the payments the caller supplies, instead of querying
        /// by closeout id.
        /// </summary>
        public void SetSystemPaymentsForCloseoutWithPayments(Closeout closeout, IEnumerable<ReceiptPayment> payments)
        {
            SystemPaymentsForCloseout(closeout, payments);
        }

        /// <summary>
        /// Both totals are reset to zero before summing, so calling this again does not
        /// double-count. Payments of type cash or cashrefundpayment add to SystemCash with their
        /// stored sign, check payments add to SystemChecks, and all other types are ignored.
        /// </summary>
        private void SystemPaymentsForCloseout(Closeout closeout, IEnumerable<ReceiptPayment> payments = null)
        {
            closeout.SystemChecks = 0;
            closeout.SystemCash = 0;
            foreach (var payment in (payments == null ? _receiptsForOrderRepository.GetReceiptPaymentsByCloseoutID(closeout.Id) : payments))
            {
                // A null PaymentTypeId fails this comparison, so the payment is skipped.
                if (payment.PaymentTypeId > 0)
                {
                    var paymentType = PaymentTypes.Where(x => x.Id == payment.PaymentTypeId).FirstOrDefault();
                    if (CheckPaymentType(paymentType, "cash") || CheckPaymentType(paymentType, "cashrefundpayment"))
                    {
                        closeout.SystemCash = closeout.SystemCash + payment.PaymentAmount;
                    }
                    else if (CheckPaymentType(paymentType, "check"))
                    {
                        closeout.SystemChecks = closeout.SystemChecks + payment.PaymentAmount;
                    }

                }
            }

            // The over/short values are counted minus system amounts. For example, TotalCash 100
            // against SystemCash 95 gives CashOverShort 5, and a negative result means the count
            // came up short.
            closeout.CashOverShort = closeout.TotalCash - closeout.SystemCash;
            closeout.ChecksOverShort = closeout.TotalChecks - closeout.SystemChecks;
            _closeoutRepository.Modify(closeout);
            _closeoutRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        public IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseID(long closeoutID)
        {
            return _receiptsForOrderRepository.GetReceiptPaymentsByCloseoutID(closeoutID);
        }

        public IEnumerable<ReceiptPayment> GetReceiptPaymentsByCloseIDs(IEnumerable<long> closeoutIDs)
        {
            return _receiptsForOrderRepository.GetReceiptPaymentsByCloseoutIDs(closeoutIDs);
        }


        public IEnumerable<Closeout> GetCloseoutsForDay(DateTime date)
        {
            return _receiptsForOrderRepository.GetCloseoutsForDay(date);
        }

        public decimal GetCloseOutPaymentAmountsByPaymentCategory(long closeOutID, String category)
        {
            return 0M;
        }

        public decimal GetCloseoutSum(CloseoutFilter filter)
        {
            return _receiptsForOrderRepository.GetCloseoutSum(filter);
        }

        /// <summary>
        /// Only updates a closeout that is already stored. A transient closeout passed here is
        /// neither added nor saved.
        /// </summary>
        public void SaveCloseout(Closeout closeout)
        {
            if (!closeout.IsTransient())
            {
                _closeoutRepository.Modify(closeout);
                _closeoutRepository.UnitOfWork.CommitAndRefreshChanges();
            }
        }
        #endregion
    }
}
