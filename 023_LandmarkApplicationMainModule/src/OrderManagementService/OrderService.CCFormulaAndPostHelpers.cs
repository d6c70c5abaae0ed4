/*
 * Works out card and e-check processing fees from a comma-separated formula string, and holds the
 * stages that post an order receipt and void or restore refund queue items tied to a check
 * request. For fees, the formula string is split into keyed entries, and one entry is picked by
 * card-number prefix, then by card type, then by an unkeyed default. Base fees come from the
 * shared retriever. The posting stages pre-save the order and receipt, stamp document images, then
 * update ledgers and commit. Failures go through a common handler that rolls back or resets state.
 * These stages act only when GLOperation is positive, and they toggle the shared
 * _orderRepository.PauseUOW flag, which the handler resets to false. Static caches hold lookup
 * lists that every OrderService instance shares.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Data.SqlClient;
using System.Linq;
using System.ServiceModel;
using System.Transactions;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using PaymentType = Landmark.Domain.MainModule.Entities.PaymentType;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        #region CCFormula class

        public static class CCFormula
        {
            /// <summary>
            /// Picks one formula and turns it into a fee. A value ending in % is taken as a
            /// percentage of paymentAmount, and any other value is a flat amount. For example, with
            /// "4=2.5%,AMEX=3%,1.00", a card starting "4" and an amount of 200, the fee is
            /// 200*2.5/100 = 5. A card starting "3782" matches no prefix, but its type AMEX gives
            /// 3%, so 6. A card starting "9" falls to the default of 1.00. A base fee is then added
            /// unless getecheckrate is set.
            /// </summary>
            public static decimal CalculateFee(string formulaData, string cardNumber, decimal paymentAmount,
                                              string paymentType, bool getecheckrate = false)
            {
                decimal fee = new decimal();
                // Base fees need the retriever, so without it the fee is zero unless only the raw
                // e-check rate is asked for.
                if (_retriever == null && !getecheckrate)
                    return fee;
                string formula = "";
                paymentType = paymentType.NullSafeTrimToLower();
                if (paymentType == string.Empty)
                    return fee;
                // E-check payments take the entry keyed "7". GetCardType returns "" for "7", so an
                // e-check can only match by that prefix or fall to the default.
                if (paymentType.StartsWith("echeck"))
                    cardNumber = "7";

                List<FormulaItem> formulas = FormulaItem.GetItems(formulaData);

                bool useStartCard = false;
                foreach (FormulaItem formulaitem in formulas.Where(t => !t.StartingCardNumber.IsEmpty()))
                {
                    // Compares the key against the same number of leading card digits. The first
                    // match in list order wins, so the order of entries in formulaData matters
                    // when keys overlap, such as "4" and "41".
                    if (formulaitem.StartingCardNumber == cardNumber.Left(formulaitem.StartingCardNumber.Length))
                    {
                        formula = formulaitem.Formula;
                        useStartCard = true;
                        break;
                    }
                }

                if (!useStartCard)
                {
                    foreach (FormulaItem formulaitem in formulas.Where(t => !t.StartingCardNumber.IsEmpty()))
                    {
                        // This second pass matches entries keyed by a card type name, such as
                        // "VISA", against the type taken from the first digit.
                        if (formulaitem.StartingCardNumber == FormulaItem.GetCardType(cardNumber))
                        {
                            formula = formulaitem.Formula;
                            useStartCard = true;
                            break;
                        }
                    }
                }

                if (!useStartCard)
                {
                    // When nothing matches, the first entry that has no key is used. If there is
                    // none, the formula stays empty and the fee before base fees is zero.
                    FormulaItem formulaitem = formulas.FirstOrDefault(t => t.StartingCardNumber.IsEmpty());
                    if (formulaitem != null)
                    {
                        formula = formulaitem.Formula;
                    }
                }

                if (!formula.IsEmpty())
                {
                    if (formula.IndexOf("%") > -1)
                    {
                        formula = formula.Replace("%", "");
                        // If parsing fails, decimal.TryParse leaves fee at zero, so a bad formula
                        // charges only the base fee.
                        decimal.TryParse(formula, out fee);
                        fee = paymentAmount * fee / 100;
                    }
                    else
                    {
                        decimal.TryParse(formula, out fee);
                    }
                }

                if (getecheckrate)
                    return fee;

                // Add Base Fees
                if (!paymentType.StartsWith("echeck"))
                    fee += _retriever.CreditCardBaseFee();
                else 
                {
                    // When percentages are not allowed for e-checks, the formula fee is discarded
                    // and only the e-check base fee is charged.
                    if (!_retriever.ECheckAllowPercentage())
                        fee = _retriever.ECheckBaseFee();
                    else fee += _retriever.ECheckBaseFee();
                }

                return fee;
            }

            #region Nested type: FormulaItem

            public class FormulaItem
            {
                /// <summary>
                /// An empty string, or one without commas, gives a single item. An empty input
                /// therefore gives one unkeyed item with an empty formula, which works as a zero
                /// default.
                /// </summary>
                public static List<FormulaItem> GetItems(string data)
                {
                    var l = new List<FormulaItem>();
                    if (data.IsEmpty() || !data.Contains(","))
                    {
                        l.Add(new FormulaItem(data));
                        return l;
                    }

                    string[] formulas = data.Split(',');
                    foreach (string s in formulas)
                        l.Add(new FormulaItem(s));

                    return l;
                }

                /// <summary>
                /// For "key=value" only the first two parts split on '=' are used. Input without
                /// '=' becomes an unkeyed formula. The key is trimmed in both cases.
                /// </summary>
                public FormulaItem(string data)
                {
                    if (!data.IsEmpty() && data.Contains("="))
                    {
                        Formula = data.Split('=')[1];
                        StartingCardNumber = data.Split('=')[0];
                    }
                    else
                    {
                        Formula = data.NullSafeTrim();
                        StartingCardNumber = "";
                    }
                    StartingCardNumber = StartingCardNumber.NullSafeTrim();
                }

                public string Formula
                {
                    get;
                    set;
                }

                public string StartingCardNumber
                {
                    get;
                    set;
                }

                /// <summary>
                /// Only the first character decides the type. Any other leading digit, including
                /// the "7" used for e-checks, gives "".
                /// </summary>
                public static string GetCardType(string cardNumber)
                {
                    switch (cardNumber.NullSafeTrim().Left(1))
                    {
                        case "3":
                            return "AMEX";
                        case "4":
                            return "VISA";
                        case "5":
                            return "MASTERCARD";
                        case "6":
                            return "DISCOVER";
                        default:
                            return "";
                    }
                }

                public string CardType
                {
                    get
                    {
                        return GetCardType(StartingCardNumber);
                    }
                }
            }

            #endregion
        }

        #endregion

        #region properties

        /// <summary>
        /// Returns the refund with the highest Id among those found for the check request. It
        /// returns null when the request is missing, has Id 0, or has no refunds.
        /// </summary>
        public Refund GetLastRefundForCheckRequest(ReceiptPostParams entity)
        {
            if (entity == null || entity.CheckRequest == null || entity.CheckRequest.Id==0) return null;

            RefundSearchFilter filter = new RefundSearchFilter();
            filter.CheckRequestId = entity.CheckRequest.Id;
            List<Refund> lSearch = GetCustomSearchRefunds(filter);
            if (lSearch == null || lSearch.Count == 0) return null;

            return lSearch.OrderByDescending(t => t.Id).ToList()[0];
        }

        /// <summary>
        /// Acts only when the setting RefundProcessIsMelvaLia is on. An approved and valid refund
        /// is left alone unless ForceVoidByPassChecks is set, and an already void refund is
        /// skipped. The void is stamped with the current local time and user, then saved.
        /// </summary>
        public void CheckToVoidCheckRequestQueueItem(ReceiptPostParams entity)
        {
            if (!this.Setting.RefundProcessIsMelvaLia) return;

            Refund toVoid = GetLastRefundForCheckRequest(entity);
            if (toVoid == null || toVoid.Id == 0) return;

            if (!entity.ForceVoidByPassChecks)
            {
                // only can void queue item if not approved...
                if (toVoid.IsApprovedAndValid) return;
            }

            if (toVoid.IsVoid) return;

            DateTime myDate = DateTime.Now;
            toVoid.ProcessVoid(this.RefundApprovalLevels, myDate, this._connection.UserID);
            _refundRepository.Modify(toVoid);
        }

        /// <summary>
        /// Reverses CheckToVoidCheckRequestQueueItem. It changes only a refund that is currently
        /// void, and it needs no approval check.
        /// </summary>
        public void CheckToUnVoidCheckRequestQueueItem(ReceiptPostParams entity)
        {
            if (!this.Setting.RefundProcessIsMelvaLia) return;

            Refund toVoid = GetLastRefundForCheckRequest(entity);
            if (toVoid == null || toVoid.Id == 0) return;

            if (!toVoid.IsVoid) return;

            toVoid.ProcessUnVoid(this.RefundApprovalLevels);
            _refundRepository.Modify(toVoid);
        }

        #endregion

        #region private methods
        /// <summary>
        /// Resets PauseUOW first so later saves are not left paused. For receipts, it rolls back
        /// the transaction if one is given. With no transaction, as from StampImagesStage, it marks
        /// the order data as good again instead. Credit card exceptions return the entity without
        /// throwing. The "Sequence number is assigned after order" message is rethrown as is, and
        /// other errors are wrapped with a "SaveOrderReceipt: " prefix.
        /// </summary>
        ReceiptPostParams HandlePostException(ReceiptPostParams entity, int iNumRetrysPerformed, TransactionScope trans, Exception ex)
        {
            _orderRepository.PauseUOW = false;
            bool isCC = ex is Domain.MainModule.Entities.Business.Services.CreditCard.CreditCardException;
            if (entity.GLOperation > 0)
            {
                TraceLogging.LogInfo("SaveOrderReceipt - Order=" + entity.Order.Id + " Rollback iNumRetrysPerformed=" + iNumRetrysPerformed + " Exception = " + ex);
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

                if (isCC)
                {
                    return entity;
                }

                if (ex.Message == "Sequence number is assigned after order, from other post")
                {
                    TraceLogging.LogInfo("SaveOrderReceipt - CFN already assigned - Order=" + entity.Order.Id + " Exception=" + ex);
                    throw ex;
                }

                TraceLogging.LogInfo("SaveOrderReceipt - Order=" + entity.Order.Id + " iNumRetrysPerformed=" + iNumRetrysPerformed + " Exception=" + ex);
                throw new Exception("SaveOrderReceipt: " + ex.Message, ex);
            }

            if (isCC)
            {
                return entity;
            }
            TraceLogging.LogInfo("SaveOrderReceipt - Order=" + entity.Order.Id + " iNumRetrysPerformed=" + iNumRetrysPerformed + " CCException=" + ex);
            throw new Exception("SaveOrderReceipt: " + ex.Message, ex);
        }

        void CommitTransaction(ReceiptPostParams entity, int iNumRetrysPerformed, TransactionScope trans)
        {
            // IS THERE A RECEIPT
            if (entity.GLOperation > 0)
            {
                TraceLogging.LogInfo("SaveOrderReceipt - PRE-Commit Order=" + entity.Order.Id + "  iNumRetrysPerformed=" + iNumRetrysPerformed);
                entity.Order.RaiseMessage("Committing Transaction");
                // Ledgers are updated with the receipt before the transaction scope is committed.
                entity.Order.UpdateLedgers(true, entity.Receipt);
                _orderRepository.CommitTransaction(trans);
                TraceLogging.LogInfo("SaveOrderReceipt - Committed Order=" + entity.Order.Id + "  iNumRetrysPerformed=" + iNumRetrysPerformed);

            }
        }

        /// <summary>
        /// Skips orders already at or past Closed, so posting again does not restamp images. Errors
        /// are passed to HandlePostException with no transaction, so they do not roll back the
        /// earlier stages.
        /// </summary>
        ReceiptPostParams StampImagesStage(ReceiptPostParams entity, int iNumRetrysPerformed)
        {
            // IS THERE A RECEIPT
            if ((entity.GLOperation > 0) && (entity.Order.OrderStage < OrderPostStage.Closed))
            {
                try
                {
                    TraceLogging.LogInfo($"StampImagesStage - START Order={entity.Order.Id}");
                    
                    _orderRepository.PauseUOW = true;
                    TraceLogging.LogInfo("SaveOrderReceipt - BEFORE STAMPING Order=" + entity.Order.Id + "  iNumRetrysPerformed=" + iNumRetrysPerformed);

                    StampDocumentImagesAsNecessary(entity.Order);

                    //internal copies
                    HandleDeedSVQShare(entity.Order);

                    TraceLogging.LogInfo("SaveOrderReceipt - AFTER STAMPING Order=" + entity.Order.Id + "  iNumRetrysPerformed=" + iNumRetrysPerformed);

                    //orderstage should be CHANGED before this call
                    SaveOrder(entity.Order);

                    TraceLogging.LogInfo("SaveOrderReceipt - AFTER IMAGES SAVED Order=" + entity.Order.Id + "  iNumRetrysPerformed=" + iNumRetrysPerformed);

                    _orderRepository.PauseUOW = false;
                    // The stage is set to Closed after SaveOrder but before
                    // CommitAndRefreshChanges, so that commit persists the Closed stage for
                    // PostOrder operations.
                    if (entity.GLOperation == ReceiptGLOperation.PostOrder)
                    {
                        entity.Order.OrderStage = OrderPostStage.Closed;
                    }
                    _orderRepository.UnitOfWork.CommitAndRefreshChanges();

                    TraceLogging.LogInfo("SaveOrderReceipt - Order=" + entity.Order.Id + " order saved after stamping iNumRetrysPerformed=" + iNumRetrysPerformed);
                    _orderRepository.PauseUOW = false;
                    TraceLogging.LogInfo($"StampImagesStage - END Order={entity.Order.Id}");
                }
                catch (Exception ex)
                {
                    TraceLogging.LogInfo($"StampImagesStage - ERROR Order={entity.Order.Id}");
                    return HandlePostException(entity, iNumRetrysPerformed, null, ex);
                }
            }
            return entity;
        }

        void LogPreTransaction(ReceiptPostParams entity)
        {
            if (entity != null && entity.Order != null)
            {
                TraceLogging.LogInfo("SaveOrderReceipt - Start Order=" + entity.Order.Id);
            }
            else
            {
                TraceLogging.LogInfo("SaveOrderReceipt - Start");
            }

            // GLOperation and WebCashierID are logged to trace how the posting is configured.
            TraceLogging.LogInfo("GLOperation = " + entity.GLOperation);
            if (entity.ComingFromWeb)
            {
                TraceLogging.LogInfo("Web_CashierID = " + WebCashierID);
            }
        }

        /// <summary>
        /// Saves the order and the receipt, then commits them through the unit of work before the
        /// main transaction starts. DataInGoodState is then cleared, and only HandlePostException
        /// sets it back when no transaction is present.
        /// </summary>
        void PreSaveTransaction(ReceiptPostParams entity)
        {
            // IS THERE A RECEIPT
            if (entity.GLOperation > 0)
            {
                _transactionReceiptOrder = true;
                entity.Order.RaiseMessage("Pre-Saving Transaction");

                //no need to save images before receipt
                _orderRepository.PauseUOW = true;

                SaveOrder(entity.Order);
                SaveReceipt(entity.Receipt);

                //no need to save images after receipt
                _orderRepository.PauseUOW = false;
                _orderRepository.UnitOfWork.CommitAndRefreshChanges();

                entity.Order.DataInGoodState = false;
                entity.PassedFirstSaveBeforeTransBegins = true;

                List<PaymentType> ptl = PaymentTypes; 
            }
        }

        #endregion

        #region private collections

        /// <summary>
        /// Static lookup caches are shared by all OrderService instances and stay null until first
        /// loaded.
        /// </summary>
        private static List<GLNumber> _glNumbers = null;
        private static List<Endorsement> _endorsements = null;
        private static List<DocumentType> _documentTypes = null;
        private static List<DocumentTypeField> _documentTypeFields = null;
        private static Dictionary<long, DocumentType> _docuemntTypesDictionary = null;
        private static List<Book> _books = null;
        private static Dictionary<long, Book> _booksDictionary = null;
        private static List<PaymentType> _paymentTypes = null;
        private static Dictionary<long, PaymentType> _paymentTypesDictionary = null;
        private static List<User> _users = null;
        private static Dictionary<long, User> _usersDictionary = null;
        private static List<Agent> _agents = null;
        private static Dictionary<long, Agent> _agentsDictionary = null;
        public static string _userLocationPreference = "";
        static IStampText _stamper = null;

        #endregion

        #region private 
        /// <summary>
        /// True only for a document that has a type whose ChildDocumentTypeId is positive. A null
        /// dictionary entry counts as having no child.
        /// </summary>
        private bool HasChildDocumentType(Document x) => x.DocumentTypeId > 0 && DocumentTypesDictionary[x.DocumentTypeId]?.ChildDocumentTypeId > 0; 
    
        #endregion
    }
}
