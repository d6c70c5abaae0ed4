/*
 * Provides order-side service operations: recalculating a per-copy web postage fee, loading and
 * saving Torren and Closeout records, reading orders, saving receipts, and working with the
 * configured credit card providers. Saving a receipt for the first time with numbering requested
 * assigns its number, then sets each card payment's outside fee from its payment type's formula,
 * raised where needed by the provider's minimum purchase or minimum convenience charge.
 * Certificate numbering reads three sequence rows inside a serializable transaction and advances
 * them. The sequences and the Torren are committed together, or both are rolled back. Provider
 * objects are resolved lazily and cached in fields; their settings are rebuilt from preference
 * rows on each payment call. The terminal id is read once from a file beside the assembly and then
 * cached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting;
using System.Security.Cryptography;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;
using FENRIZA.Domain.Core;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Transactions;
using Landmark.Domain.MainModule.Entities.Business.Services.CreditCard;
using Landmark.Infrastructure.CrossCutting.Annotate;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        /// <summary>
        /// Sets the quantity of the web postage fee line to the total copy count across all
        /// documents, then has the owning document recompute its fees. An order that is null or has
        /// no documents is returned untouched; otherwise the same instance is returned, modified in
        /// place.
        /// </summary>
        public Order UpdateWebPostageFee(Order order)
        {
            if (order == null || order.Documents == null || order.Documents.Count == 0)
            {
                return order;
            }
            // FeeCalculation.Fees is read right after this, so the fee list must be initialised
            // first.
            InitFeeCalculationClass(false);

            var webPostageFee = FeeCalculation.Fees.FirstOrDefault(t => t.ProgramControl.CompareValue() == "webpostagefee");
            // An Id of 0 counts as missing, because document fees are matched by FeeId below and
            // an unsaved fee could never match.
            if (webPostageFee == null || webPostageFee.Id == 0)
            {
                throw new Exception("Cannot find webPostageFee - check programcontrol = webpostagefee");
            }

            DocumentFee docFee = null;
            Landmark.Domain.MainModule.Entities.Document doc = null;
            // The search stops at the first document fee whose FeeId matches, in document order.
            // doc keeps the owning document so that only that document's totals are recomputed
            // later.
            foreach(Landmark.Domain.MainModule.Entities.Document candidateDoc in order.Documents)
            {
                foreach(Landmark.Domain.MainModule.Entities.DocumentFee candidateFee in candidateDoc.DocumentFees)
                {
                    if(candidateFee.FeeId == webPostageFee.Id)
                    {
                        docFee = candidateFee;
                        doc = candidateDoc;
                        break;
                    }
                }
                if(docFee != null)
                {
                    break;
                }
            }
            // When no document carries the fee yet, a new fee line goes on the first document. The
            // early return guarantees that a first document exists.
            if(docFee == null)
            {
                doc = order.Documents.ElementAt(0);
                docFee = DocumentFee.CreateNew();
                docFee.FeeId = webPostageFee.Id;
                doc.DocumentFees.Add(docFee);
            }

            int docCount = 0;
            foreach (Landmark.Domain.MainModule.Entities.Document ordDoc in order.Documents)
            {
                // Each document counts as one copy unless it has a fee whose description contains
                // "copy" but not "certif" and whose quantity is positive. Example: three
                // documents, one with such a fee of quantity 4, give 4 + 1 + 1 = 6.
                int copyCountInDoc = 1;
                    
                if (ordDoc.DocumentFees != null && ordDoc.DocumentFees.Count > 0)
                {
                    var docFeeTemp = ordDoc.DocumentFees.FirstOrDefault(t => t.Description.CompareValue().Contains("copy") && !t.Description.CompareValue().Contains("certif"));
                    if (docFeeTemp != null && docFeeTemp.Quantity > 0)
                    {
                        // The decimal-to-int cast truncates, so a quantity of 2.5 counts as 2.
                        copyCountInDoc = (int)docFeeTemp.Quantity;
                    }
                }
                docCount += copyCountInDoc;
            }

            // update the DocumentFee and document fees
            FeeCalculation.CheckDocumentFee(docFee);
            // The quantity is written after CheckDocumentFee and before UpdateFees, so the
            // document's recomputed fees use the new copy count.
            docFee.Quantity = (decimal)docCount;
            doc.UpdateFees();

            return order;

        }

        /// <summary>
        /// Returns the Torren with TransferredTo filled in from the order repository's transfer
        /// lookup. A null result, or one with a non-positive Id, is returned without that lookup.
        /// The long id is cast to int for the repository call.
        /// </summary>
        public Torren GetFullTorren(long id)
        {

            Torren torren = _torrenRepository.ById((int)id);
            if (torren != null && torren.Id > 0)
            {
                var transferredToId = _orderRepository.GetTransferredToTorren(torren);
                torren.TransferredTo = _torrenRepository.ById((int)transferredToId);
            }
            return torren;
        }

        /// <summary>
        /// When AssignCertNumber is set and the record has no certificate number yet (null or 0),
        /// saving is handed entirely to AssignCertNumber, which persists the record inside its own
        /// transaction. Otherwise the record is added or modified and committed directly.
        /// </summary>
        public Torren SaveFullTorren(Torren torren)
        {
            if(torren.AssignCertNumber)
            {
                if(torren.CurrentCertificateNumber.GetValueOrDefault() == 0L)
                {
                    return AssignCertNumber(torren);
                }
            }
            if (torren.IsTransient())
            {
                _torrenRepository.Add(torren);
            }
            else
            {
                _torrenRepository.Modify(torren);
            }
            _torrenRepository.UnitOfWork.CommitAndRefreshChanges();
            return torren;
        }

        /// <summary>
        /// Gives the Torren the next certificate number plus a volume (book) and page position, and
        /// saves it within one serializable transaction shared with the three sequence rows.
        /// </summary>
        private Torren AssignCertNumber(Torren torren)
        {
            TraceLogging.LogInfo("AssignCertNumber");
            // All sequences are loaded once only to find the three rows by their trimmed,
            // lower-cased codes. If a code is missing, the Id read below throws inside the try
            // block, so the transaction is rolled back.
            List<SequenceNumber> sequenceNumbers = _globalSequencNumberRepository.GetAll().ToList();
            SequenceNumber certSequence = sequenceNumbers.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == "torren_cert");
            SequenceNumber volumeSequence = sequenceNumbers.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == "torren_volume");
            SequenceNumber pageSequence = sequenceNumbers.FirstOrDefault(t => t.Code.NullSafeTrimToLower() == "torren_page");

            TransactionScope scope = _globalSequencNumberRepository.BeginTransaction(System.Transactions.IsolationLevel.Serializable);
            int maxPageNumber = Setting.MaxTorrenPageNumber;
            try
            {
                // Each row is read again through the transaction, so the values that are advanced
                // are the ones locked under serializable isolation and not the copies loaded
                // earlier.
                certSequence = _globalSequencNumberRepository.ByIdWithTransaction(certSequence.Id);
                volumeSequence = _globalSequencNumberRepository.ByIdWithTransaction(volumeSequence.Id);
                pageSequence = _globalSequencNumberRepository.ByIdWithTransaction(pageSequence.Id);

                // The certificate and page sequences are advanced, but the volume is only read. If
                // the page taken exceeds Setting.MaxTorrenPageNumber (for example 501 with a
                // maximum of 500), the record moves to the next volume at page 1 and the page
                // sequence is set to 1.
                torren.CurrentCertificateNumber = certSequence.GetAndAdvanceSequenceNumber();
                torren.CurrentBookNumber = volumeSequence.GetCurrentSequenceNumber();
                torren.CurrentPageNumber = pageSequence.GetAndAdvanceSequenceNumber();
                if (torren.CurrentPageNumber > maxPageNumber)
                {
                    torren.CurrentBookNumber = volumeSequence.GetAndAdvanceSequenceNumber();
                    torren.CurrentPageNumber = 1L;
                    pageSequence.SetSequenceNumber(1);
                }

                // The sequence rows are committed before the Torren, but both commits happen
                // inside the scope. They become durable only at CommitTransaction; any exception
                // rolls both back and is rethrown.
                _globalSequencNumberRepository.Modify(certSequence);
                _globalSequencNumberRepository.Modify(volumeSequence);
                _globalSequencNumberRepository.Modify(pageSequence);
                _globalSequencNumberRepository.UnitOfWork.CommitAndRefreshChanges();

                if (torren.IsTransient())
                {
                    _torrenRepository.Add(torren);
                }
                else
                {
                    _torrenRepository.Modify(torren);
                }
                _torrenRepository.UnitOfWork.CommitAndRefreshChanges();

                _globalSequencNumberRepository.CommitTransaction(scope);
            }
            catch (Exception)
            {
                _globalSequencNumberRepository.RollBackTransaction(scope);
                throw;
            }
            return torren;
        }

        public Closeout GetFullCloseout(long id)
        {
            Closeout closeout = _closeoutRepository.ById((int)id);
            return closeout;
        }

        /// <summary>
        /// Adds the closeout when it is transient, otherwise marks it modified. It commits straight
        /// away and returns the same instance after the refresh.
        /// </summary>
        public Closeout SaveFullCloseout(Closeout item)
        {
            if (item.IsTransient())
            {
                _closeoutRepository.Add(item);
            }
            else
            {
                _closeoutRepository.Modify(item);
            }
            _closeoutRepository.UnitOfWork.CommitAndRefreshChanges();
            return item;
        }

        public long GetCloseIdForSum(CloseoutFilter filter)
        {
            return _receiptsForOrderRepository.GetCloseIdForSum(filter);
        }

        /// <summary>
        /// Resolved from the provider name in Setting.GetCreditCardProvider() on first use, then
        /// cached in the field for the life of this service instance.
        /// </summary>
        private ICreditCardProvider CreditCardProvider
        {
            get
            {
                if (_creditCardProvider == null)
                {
                    _creditCardProvider = _orderRepository.GetCreditCardProvider(Setting.GetCreditCardProvider());
                }

                return _creditCardProvider;
            }
        }

        /// <summary>
        /// Same lazy caching as CreditCardProvider, but it uses the provider named by
        /// Setting.WebExternalCreditCardProvider, for web payment pages.
        /// </summary>
        private ICreditCardProvider WebExternalCreditCardProvider
        {
            get
            {
                if (_webExternalcreditCardProvider == null)
                {
                    _webExternalcreditCardProvider = _orderRepository.GetCreditCardProvider(Setting.WebExternalCreditCardProvider);
                }

                return _webExternalcreditCardProvider;
            }
        }

        /// <summary>
        /// Settings are pushed into the provider only when they were built without error text. A
        /// provider whose ToString contains "unknowncreditcardprovider" is treated as an invalid
        /// setting and raises an exception instead of returning a URL.
        /// </summary>
        public string GetCreditCardPaymentURL(string returnUrl, string cancelUrl, decimal amount, string email, long orderid)
        {
            CreditCardProviderSetting ccsettings = GetCCSettings("");
            if (string.IsNullOrWhiteSpace(ccsettings.ErrorText))
            {
                WebExternalCreditCardProvider.SetupSettings(ccsettings);
            }

            if (WebExternalCreditCardProvider == null || WebExternalCreditCardProvider.ToString().ToLower().Contains("unknowncreditcardprovider"))
            {
                throw new Exception("Setting CreditCardProvider has invalid value");
            }
            return WebExternalCreditCardProvider.GetPaymentURL(returnUrl, cancelUrl, amount, email, orderid);
        }


        public List<ColumnInfo> GetColumnInfo(string tableList)
        {
            return _globalRepository.GetColumnInfo(tableList);
        }

        public List<ZipCode> GetZipCodes(string zipcode)
        {
            // Exact match on ZipCode1. The result is null only when the repository returns null;
            // otherwise it is a list, possibly empty.
            var list = _zipCodeRepository.GetFilteredElements(t => t.ZipCode1 == zipcode);
            if(list != null)
            {
                return list.ToList();
            }
            return null;
        }

        /// <summary>
        /// An id of 0, or an order that is not found, returns null. The transaction flag selects
        /// the transactional read, which takes the full long id, instead of ById, which casts to
        /// int. Check request and check request refund orders also get their check requests loaded.
        /// </summary>
        public Order GetOrder(long orderId, bool transaction = false)
        {
            TraceLogging.LogInfo("GetOrder From Repository - Start");
            DateTime dalStartTimeInfo = DateTime.Now;
            try
            {
                if (orderId == 0L)
                {
                    return null;
                }
                Order order = null;
                if (transaction)
                {
                    order = _orderRepository.ByIdWithTransaction(orderId);
                }
                else
                {
                    order = _orderRepository.ById((int)orderId);
                }

                if (order == null)
                {
                    return null;
                }

                if (order.OrderType == OrderTransactionType.CheckRequest || order.OrderType == OrderTransactionType.CheckRequestRefund)
                {
                    LoadCheckRequests(order);
                }

                return order;
            }
            finally
            {
                // The finally block logs the elapsed time even on the early null returns or when
                // an exception is thrown.
                TraceLogging.LogInfo("GetOrder From Repository - End");
                DateTime dalEndTimeInfo = DateTime.Now;
                TimeSpan dalDiff = dalEndTimeInfo.Subtract(dalStartTimeInfo);
                // The placeholders are swapped on purpose: {1} receives milliseconds and {0}
                // receives seconds.
                TraceLogging.LogInfo(string.Format("  GetOrder From Repository: Time: {1} Miliseconds  ({0} Seconds)", dalDiff.TotalSeconds, dalDiff.TotalMilliseconds));
            }
        }

        public Order GetOrderById_ReceiptIndex(long id)
        {
            return _orderRepository.GetOrderById_ReceiptIndex(id);
        }

        public Order GetOrderForWebImagesById(long id)
        {
            return _orderRepository.GetOrderForWebImagesById(id);
        }

        public Order GetOrderById_OneTimeDownload(long id)
        {
            return _orderRepository.GetOrderById_OneTimeDownload(id);
        }

        public Order GetOrderById_EscrowEmailUSPS(long id)
        {
            return _orderRepository.GetOrderById_EscrowEmailUSPS(id);
        }

        /// <summary>
        /// A receipt number is assigned only when requested and the receipt has none (null or 0),
        /// so a numbered receipt keeps its number when saved again. Outside card fees are computed
        /// only on that numbering save. AssignSequenceNumbersFromMemory chooses between the
        /// in-memory and the repository numbering paths.
        /// </summary>
        public Receipt SaveReceipt(Receipt receipt, bool assignReceiptNumberOnNextSave, Order order)
        {
            TraceLogging.LogInfo("SaveReceipt");
            TraceLogging.LogInfo("SaveReceipt assignReceiptNumberOnNextSave=" + assignReceiptNumberOnNextSave.ToString());
            TraceLogging.LogInfo("SaveReceipt ReceiptNumber=" + receipt.ReceiptNumber.GetValueOrDefault(0).ToString());
            if (assignReceiptNumberOnNextSave && (receipt.ReceiptNumber == null || receipt.ReceiptNumber == 0))
            {
                if (AssignSequenceNumbersFromMemory)
                {
                    AssignReceiptNumberFromMemory(receipt);
                }
                else
                {
                    AssignReceiptNumber(receipt);
                }
                UpdatePaymentsWithOutSideCreditCardFees(receipt);
            }
            // Every save commits at once, whether the receipt was added as new or marked modified.
            if (receipt.IsTransient())
            {
                _receiptRepository.Add(receipt);
                _receiptRepository.UnitOfWork.CommitAndRefreshChanges();
            }
            else
            {
                _receiptRepository.Modify(receipt);
                _receiptRepository.UnitOfWork.CommitAndRefreshChanges();
            }

            return receipt;
        }

        /// <summary>
        /// Saves the receipt without assigning a number and without recomputing outside card fees.
        /// </summary>
        public Receipt SaveReceipt(Receipt receipt)
        {
            return SaveReceipt(receipt, false, null);
        }

        /// <summary>
        /// For each payment, works out OutsideCreditCardFee from its payment type's
        /// OutsideCCFormula. Payments with no known type, an empty formula, or no CreditInfo keep
        /// their existing fee.
        /// </summary>
        private void UpdatePaymentsWithOutSideCreditCardFees(Receipt receipt)
        {
            TraceLogging.LogInfo("UpdatePaymentsWithOutSideCreditCardFees");
            DateTime dalStartTimeInfo = DateTime.Now;

            foreach (ReceiptPayment payment in receipt.ReceiptPayments)
            {
                TraceLogging.LogInfo("UpdatePaymentsWithOutSideCreditCardFees: PaymentTypeID=" + payment.PaymentTypeId.GetValueOrDefault(0).ToString());
                PaymentType paymentType = GetPaymentTypeForPayment(payment);
                if(paymentType != null)
                {
                    TraceLogging.LogInfo("UpdatePaymentsWithOutSideCreditCardFees: PT=" + paymentType.ToString());
                    string formula = paymentType.OutsideCCFormula.NullSafeTrim();
                    if (!formula.IsEmpty())
                    {
                        TraceLogging.LogInfo("UpdatePaymentsWithOutSideCreditCardFees: formula=" + formula);
                        if (payment.CreditInfo != null)
                        {
                            string creditCardNumber = payment.CreditInfo.CardNumber.NullSafeTrim();
                            // The formula result replaces any earlier fee before the minimums
                            // below are applied.
                            payment.OutsideCreditCardFee = OrderService.CCFormula.CalculateFee(formula, creditCardNumber, payment.PaymentAmount.GetValueOrDefault(), payment.CreditInfo.PaymentType.ToString(), false);
                            // eCheck payments keep the formula result as it is; the minimum
                            // purchase and minimum convenience charge apply only to other payment
                            // types.
                            if (!payment.CreditInfo.PaymentType.ToString().ToLower().StartsWith("echeck"))
                            {
                                // The minimum purchase applies only when no minimum convenience
                                // charge is configured. Example: a minimum of 10, an amount of 7
                                // and a fee of 0.50 give a total of 7.50, so the fee becomes 10 -
                                // 7 = 3. A null total fails the comparison and leaves the fee
                                // unchanged.
                                if (_retriever.CreditCardProviderMinimumConvenienceCharge() == (decimal)0)
                                {
                                    decimal minimumpurchase = _retriever.CreditCardProviderMinimumPurchase();
                                    decimal? total = payment.PaymentAmount + payment.OutsideCreditCardFee;
                                    if (total < minimumpurchase)
                                    {
                                        payment.OutsideCreditCardFee = minimumpurchase - payment.PaymentAmount;
                                    }
                                }
                                decimal? outsideCreditCardFee = payment.OutsideCreditCardFee;
                                decimal minimumConvenience = _retriever.CreditCardProviderMinimumConvenienceCharge();
                                // The fee is then raised to the minimum convenience charge: with a
                                // minimum of 2, a fee of 1.25 becomes 2. A null fee makes the
                                // lifted comparison false, so it stays null.
                                if (minimumConvenience > outsideCreditCardFee)
                                {
                                    payment.OutsideCreditCardFee = new decimal?(_retriever.CreditCardProviderMinimumConvenienceCharge());
                                }
                            }
                        }
                    }
                }
            }

            TimeSpan dalDiff = DateTime.Now.Subtract(dalStartTimeInfo);
            TraceLogging.LogInfo(string.Format("  UpdatePaymentsWithOutSideCreditCardFees Time: {1} Miliseconds  ({0} Seconds)", dalDiff.TotalSeconds, dalDiff.TotalMilliseconds));
        }

        /// <summary>
        /// A null payment, or a payment with no type id, gives null, because a missing id becomes
        /// 0.
        /// </summary>
        private PaymentType GetPaymentTypeForPayment(ReceiptPayment payment)
        {
            if (payment == null)
            {
                return null;
            }
            return GetPaymentTypeByID(payment.PaymentTypeId.GetValueOrDefault());
        }

        /// <summary>
        /// Returns null for an id of 0 or an id that is not in PaymentTypesDictionary, instead of
        /// throwing on the indexer.
        /// </summary>
        private PaymentType GetPaymentTypeByID(long Id)
        {
            if (Id == 0L || !PaymentTypesDictionary.ContainsKey(Id))
            {
                return null;
            }
            return PaymentTypesDictionary[Id];
        }

        #region Repository work

        /// <summary>
        /// The second-account suffix "2" is used only when the location matches
        /// Setting.CreditCardProviderSecondAccountLocation (trimmed, case-insensitive) and some
        /// preference key starts with "pointandpay2". The default empty location always selects the
        /// first account.
        /// </summary>
        public CreditCardProviderSetting GetCCSettings(string location = "")
        {
            string secondAccount = "";
            if (!location.IsEmpty() && location.NullSafeTrimToLower() == Setting.CreditCardProviderSecondAccountLocation.NullSafeTrimToLower())
            {
                if (Setting.Prefs.Any(t => t.SettingKey.NullSafeTrimToLower().StartsWith("pointandpay2")))            
                {
                    secondAccount = "2";
                }
            }

            // Unlike the check above, these key comparisons are case-sensitive. Only exact
            // provider keys and the listed vendor prefixes are passed on with the EMV map.
            var prefTemp = Setting.Prefs.Where(x => x.SettingKey == "CreditCardProviderEndpoint" ||
                       x.SettingKey == "CreditCardProviderUsername"
                    || x.SettingKey == "CreditCardProviderPassword"
                    || x.SettingKey == "CreditCardEMVUserName"
                    || x.SettingKey == "CreditCardEMVPassword"
                    || x.SettingKey == "CreditCardEMVRequestFilePath"
                    || x.SettingKey == "CreditCardProviderUseTestAccount"
                    || x.SettingKey == "CreditCardProviderVendorSpecific"
                    || x.SettingKey == "CreditCardProviderLocalHostTestMode"
                    || x.SettingKey == "WebsiteUrl"
                    || x.SettingKey.StartsWith("CollectorSolutionsMagic")
                    || x.SettingKey.StartsWith("PointAndPay")
                    || x.SettingKey.StartsWith("CertifiedPayments")
                    || x.SettingKey.StartsWith("PayNowLink")
                    || x.SettingKey.StartsWith("Govolution"));

            return new CreditCardProviderSetting(prefTemp, secondAccount, GetEMVMap());
        }

        /// <summary>
        /// Uses the same settings-then-validity sequence as GetCreditCardPaymentURL, but with the
        /// main CreditCardProvider instead of the web external one.
        /// </summary>
        public decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount)
        {
            CreditCardProviderSetting ccsettings = GetCCSettings("");
            if (string.IsNullOrWhiteSpace(ccsettings.ErrorText))
            {
                CreditCardProvider.SetupSettings(ccsettings);
            }

            if (CreditCardProvider == null || CreditCardProvider.ToString().ToLower().Contains("unknowncreditcardprovider"))
            {
                throw new Exception("Setting CreditCardProvider has invalid value");
            }
            return CreditCardProvider.GetCreditCardFeeFromVendorAPI(creditCardNumber, amount);
        }

        /// <summary>
        /// Calls the cached provider directly, without pushing settings or checking for the unknown
        /// provider.
        /// </summary>
        public bool VendorSupportsTokensForPayments()
        {
            return CreditCardProvider.VendorSupportsTokensForPayments();
        }

        /// <summary>
        /// It will return an empty string if the file TerminalID.txt does not exist
        /// </summary>
        /// <returns></returns>
        public string GetTerminalID()
        {
            // "{notset}" marks that the file has not been read yet. After the first call the field
            // holds the trimmed file text or an empty string, so later changes to the file are not
            // picked up by this instance.
            if (_terminalId == "{notset}")
            {
                string path = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location).NullSafeTrim();
                // The path is joined with a backslash, so a trailing separator is added only when
                // it is missing.
                if (!path.EndsWith("\\"))
                {
                    path += "\\";
                }
                string filepath = path + "TerminalID.txt";
                if (File.Exists(filepath))
                {
                    _terminalId = File.ReadAllText(filepath).NullSafeTrim();
                }
                else
                {
                    _terminalId = "";
                }

            }
            return _terminalId;
        }

        #endregion


    }
}
