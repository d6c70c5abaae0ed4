using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using FENRIZA.Domain.Core.Entities;

namespace Landmark.Domain.MainModule.Entities
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(User))]
    [KnownType(typeof(ReceiptPayment))]
    [KnownType(typeof(ReceiptGL))]
    [KnownType(typeof(ReceiptOrder))]
    [System.CodeDom.Compiler.GeneratedCode("STE-EF", ".NET 4.0")]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    public class Receipt : Publisher, ILedger, IObjectWithChangeTracker, INotifyPropertyChanged, IPublisher, IReceipt
    {
        public GetGLAmountDelegate GetGLAmount;
        private ObservableCollection<ReceiptGL> _gls;

        #region Primitive Fields

        private long _id;
        private long? _agentId;
        private string _receiptName;
        private string _address1;
        private string _address2;
        private string _city;
        private string _state;
        private string _zip;
        private string _status;
        private long? _receiptNumber;
        private long? _cashierByUserId;
        private DateTime? _cashierDate;
        private long? _voidByUserId;
        private DateTime? _voidDate;
        private long? _voidedReceiptId;
        private long? _lockByUserId;
        private DateTime? _lockDate;
        private long _createByUserId;
        private DateTime _createDate;
        private long? _modifyByUserId;
        private DateTime? _modifyDate;
        private DateTime? _priorCashierDate;
        private bool? _allowOneTimeOrigDayRevision;
        private string _willCall;
        private string _attentionTo;
        private decimal? _escrowBalanceBefore;
        private decimal? _escrowAmountApplied;
        private decimal? _escrowBalanceAfter;
        private string _location;
        private int? _aCHHoldStatus;
        private DateTime? _aCHPrevCashierDate;
        private long? _aCHPrevCasheirByID;
        private string _notes;
        private bool? _printed;
        private DateTime? _originalCashierDate;
        private int? _postCount;
        private string _tellerLastReceiptNumber;
        private string _tellerLastReceiptCashier;
        private string _tellerAllReceiptNumber;
        private string _tellerAllReceiptCashier;

        #endregion

        #region Navigation Fields

        private User _cashierByUser;
        private User _lockedByUser;
        private User _voidByUser;
        private TrackableCollection<ReceiptPayment> _receiptPayments;
        private TrackableCollection<ReceiptGL> _receiptGLs;
        private TrackableCollection<ReceiptOrder> _receiptOrders;
        private ObjectChangeTracker _changeTracker;

        #endregion

        public string ProcessMessage { get; set; }

        #region addedcode
        private void CheckFeesForMaxGLPost(List<Order> orders) 
        {
            foreach (Order order in orders)
                foreach (Document doc in order.Documents)
                    foreach (DocumentFee fee in doc.DocumentFees)
                    {
                        CheckFeeForMaxGLPost(order, fee);
                    }
        }

        private decimal GetGLAmountDisbursedSoFarInOrder(Order order, DocumentFeeDisbursement fd)
        {
            decimal rv = 0;
            foreach (Document doc in order.Documents)
                foreach (DocumentFee fee in doc.DocumentFees)
                {
                    if (fee.Id == fd.DocumentFeeId.GetValueOrDefault())
                        return rv;
                    rv += fee.GetDetailDisburseAmountByGLNumber(fd.GLNumberId.GetValueOrDefault());
                }
            return rv;
        }

        public DateTime GetMinCashierDate
        {
            get
            {
                try
                {
                    ReceiptGL item = ReceiptGLs.OrderBy(t => t.ReceiptDate.GetValueOrDefault()).FirstOrDefault();
                    if (item != null)
                        if (item.ReceiptDate.GetValueOrDefault() != DateTime.MinValue)
                            return item.ReceiptDate.GetValueOrDefault();
                }
                catch 
                {
                    // DO NOTHING
                }
                if (PriorCashierDate.GetValueOrDefault() != DateTime.MinValue)
                    if (PriorCashierDate.GetValueOrDefault() < CashierDate.GetValueOrDefault())
                        return PriorCashierDate.GetValueOrDefault();
                return CashierDate.GetValueOrDefault();
            }
        }

        private void CheckFeeForMaxGLPost(Order order, DocumentFee fee)
        {
            decimal glAmt = 0;
            decimal amtRemainingThatCouldbeDisbursed = 0;
            decimal amtCouldbeDisbursed = 0;
            decimal feeChangeAmt = 0;
            DocumentFeeDisbursement overageDisbFee = null; 
            foreach (DocumentFeeDisbursement fd in (from t in fee.DocumentFeeDisbursements where t.IsGLCheck orderby t.VariableName select t))
            {
                if (fd.Disburse)
                {
                    fd.GLCheckRootDate = CashierDate.GetValueOrDefault();
                    LogCheckFeeForMaxGL(fd, "CheckFeeForMaxGLPost - GetGLAmount");
                    glAmt = GetGLAmount(fd);
                    glAmt += GetGLAmountDisbursedSoFarInOrder(order, fd);
                    LogCheckFeeForMaxGL(fd, string.Format("CheckFeeForMaxGLPost - glAmtThatHasBeenDisbursed = {0:C}", glAmt));
                    if (glAmt + fd.OverridenAmount > fd.MaxAmount)
                    {
                        if (glAmt > fd.MaxAmount)
                            amtCouldbeDisbursed = glAmt;
                        else 
                            amtCouldbeDisbursed = fd.MaxAmount;
                        amtRemainingThatCouldbeDisbursed = amtCouldbeDisbursed - glAmt;
                        feeChangeAmt = fd.OverridenAmount - amtRemainingThatCouldbeDisbursed;

                        overageDisbFee = fee.GetGLCheckOverageFee(fd);
                        if (overageDisbFee != null && overageDisbFee.Id != 0)
                        {
                            overageDisbFee.GLCheckRootDate = CashierDate.GetValueOrDefault();
                            overageDisbFee.Disburse = fd.Disburse;
                            overageDisbFee.AddToTotal = fd.AddToTotal;
                            overageDisbFee.ShowToUser = fd.ShowToUser;
                            overageDisbFee.DisplayOrder = fd.DisplayOrder;
                            overageDisbFee.OverridenAmount = feeChangeAmt;
                            overageDisbFee.Overriden = true;
                            fd.TotalDisbursement = fd.OverridenAmount * (fd.Overriden ? -1 : 1); // keep total Disbursement for GL report
                            fd.OverridenAmount = amtRemainingThatCouldbeDisbursed;
                            fd.AmountOutstanding = fd.OverridenAmount;
                            fd.Overriden = true;
                            LogCheckFeeForMaxGL(fd, 
                                string.Format("CheckFeeForMaxGLPost - Split Main Fee amtRemainingThatCouldbeDisbursed={0:C} feeChangeAmt={1:C}", 
                                amtRemainingThatCouldbeDisbursed, feeChangeAmt));
                            LogCheckFeeForMaxGL(overageDisbFee, 
                                string.Format("CheckFeeForMaxGLPost - Split Overage Fee amtRemainingThatCouldbeDisbursed={0:C} feeChangeAmt={1:C}",
                                amtRemainingThatCouldbeDisbursed, feeChangeAmt));
                        }
                    }
                }

            }
        }

        private void LogCheckFeeForMaxGL(DocumentFeeDisbursement fd, string extra="")
        {
            TraceLogging.LogInfo(extra +
                " GLId = " + fd.GLNumberId.GetValueOrDefault().ToString() +
                " Id = " + fd.Id.ToString() +
                " OverridenAmount = " + fd.OverridenAmount.ToString("c") +
                " GLCheckStartDate = " + fd.GlCheckStartDate.ToString("MM/dd/yyyy hh:mm:ss tt") +
                " GLCheckEndDate = " + fd.GLCheckEndDate.ToString("MM/dd/yyyy hh:mm:ss tt") +
                " Max = " + fd.MaxAmount.ToString() +
                " AddToTotal = " + fd.AddToTotal.ToString() +
                " Disburse = " + fd.Disburse.ToString() +
                " Overridden = " + fd.Overriden.ToString() +
                " TotalDisbursement = " + fd.TotalDisbursement.ToString("c") +
                " CalculatedAmount = " + fd.CalculatedAmount.ToString("c") +
                " AmountPaid = " + fd.AmountPaid.ToString("c") +
                " AmountOutstanding = " + fd.AmountOutstanding.ToString("c") +
                " FeeDisbId = " + fd.FeeDisbursementId.GetValueOrDefault().ToString() +
                " DocFeeId = " + fd.DocumentFeeId.Value.ToString());
        }

        private void CheckFeesForMaxGLRevise(List<Order> orders) 
        {
            foreach (Order order in orders)
                foreach (Document doc in order.Documents)
                    foreach (DocumentFee fee in doc.DocumentFees)
                    {
                        CheckFeeForMaxGLRevise(fee);
                    }
        }

        private void CheckFeeForMaxGLRevise(DocumentFee fee)
        {
            DocumentFeeDisbursement overageDisbFee = null;
            foreach (DocumentFeeDisbursement fd in (from t in fee.DocumentFeeDisbursements where
                                                                t.IsGLCheck && t.Disburse && t.TotalDisbursement != 0 orderby t.VariableName select t))
            {
                fd.GLCheckRootDate = this.PriorCashierDate.GetValueOrDefault();
                LogCheckFeeForMaxGL(fd, "CheckFeeForMaxGLRevise -  Before Change Main Account");

                overageDisbFee = fee.GetGLCheckOverageFee(fd);
                if (overageDisbFee != null && overageDisbFee.Id != 0)
                {
                    overageDisbFee.GLCheckRootDate = this.PriorCashierDate.GetValueOrDefault();
                    LogCheckFeeForMaxGL(overageDisbFee, "CheckFeeForMaxGLRevise -  Before Change Overage Account");
                    overageDisbFee.Disburse = false; 
                    overageDisbFee.AddToTotal = false;
                    overageDisbFee.ShowToUser = false;
                    overageDisbFee.DisplayOrder = 0; 
                    overageDisbFee.OverridenAmount = 0;
                    overageDisbFee.AmountOutstanding = 0;
                    overageDisbFee.TotalDisbursement = 0;  // keep total Disbursement for GL report
                    overageDisbFee.Overriden = false;
                                                                        
                    if(fd.TotalDisbursement < 0)
                    {
                        fd.OverridenAmount = fd.TotalDisbursement * -1;
                        fd.Overriden = true;
                    }
                    else
                    {
                        fd.OverridenAmount = fd.TotalDisbursement;
                        fd.Overriden = false;
                    }
                    fd.AmountOutstanding = fd.OverridenAmount;
                    fd.TotalDisbursement = 0;  // keep total Disbursement for GL report
                    LogCheckFeeForMaxGL(fd, "CheckFeeForMaxGLRevise -  AFter Change Main Account");
                    LogCheckFeeForMaxGL(overageDisbFee, "CheckFeeForMaxGLRevise -  AFter Change Overage Account");
                }
            }
        }

        #endregion addedcode

        public override string ToString()
        {
            return "Receipt (" + Id.ToString()  + ") " + ReceiptNumber.ToString();
        }
        public Boolean SelectedForACHPost { get; set; }
        public void SetId(long id)
        {
            _id = id;
        }

        public static Receipt CreateNew()
        {
            return new Receipt
            {
                AgentId = 0,
                CashierByUserId = 0,
                VoidedReceiptId = 0,
                LockByUserId = 0,
                Status = "",
                ReceiptNumber = 0,
                ReceiptName = "",
                Address1 = "",
                Address2 = "",
                City = "",
                State = "",
                Zip = "",
                WillCall = "",
                AttentionTo = "",
                AllowOneTimeOrigDayRevision = false,
                ACHHold = ACHHoldType.None,
                Printed = false
            };
        }


        public Boolean AssignReceiptNumberOnNextSave { get; set; }


        public decimal TotalPayments()
        {
            decimal tp = 0;

            foreach (ReceiptPayment payment in ReceiptPayments.Where(t => t.NSF.GetValueOrDefault() == false))
            {
                if (payment.PaymentAmount.HasValue)
                    tp += payment.PaymentAmount.Value;
            }

            return tp;
        }


        public decimal TotalDeferredPayments()
        {
            decimal tp = 0;

            foreach (ReceiptPayment payment in ReceiptPayments)
            {
                if (payment.PaymentAmount.HasValue)
                    if(payment.IsDeferred)
                        tp += payment.PaymentAmount.Value;
            }

            return tp;
        }

        public long FirstOrderID
        {
            get
            {
                foreach (ReceiptOrder ro in ReceiptOrders)
                {
                    return ro.OrderId.GetValueOrDefault();
                }
                return 0;
            }

        }

        public string FirstPaymentReferenceNumber
        {
            get
            {
                foreach (ReceiptPayment payment in ReceiptPayments)
                {
                    if (payment.ACHHold)
                    {
                        return payment.ReferenceNumber;
                    }
                }
                return "";
            }

        }

        public decimal PaymentsHeld
        {
            get
            {
                return TotalHeldPayments();
            }

        }

        public decimal TotalHeldPayments()
        {
            decimal tp = 0;

            foreach (ReceiptPayment payment in ReceiptPayments)
            {
                if (payment.PaymentAmount.HasValue)
                    if (payment.ACHHold)
                        tp += payment.PaymentAmount.Value;
            }

            return tp;
        }


        public decimal TotalPaymentsPositiveValuesOnly()
        {
            decimal tp = 0;

            foreach (ReceiptPayment payment in ReceiptPayments)
            {
                if (payment.PaymentAmount.HasValue)
                    if (payment.PaymentAmount.GetValueOrDefault(0) > 0)
                        tp += payment.PaymentAmount.Value;
            }

            return tp;
        }

        public void AddPayment(PaymentType pt, decimal amount, string refNum = "")
        {
            ReceiptPayment rp = ReceiptPayment.CreateNew();
            rp.PaymentTypeId = pt.Id;
            rp.GLNumberId = pt.GLNumberId;
            rp.PaymentAmount = amount;
            rp.ReferenceNumber = refNum;

            ReceiptPayments.Add(rp);
            rp.Seq = ReceiptPayments.Count;

        }

        /// <summary>
        /// A payment taken at the counter. A card the order service's card stage charges gets the
        /// counter's card information; EMV and external cards get none: the portal step charges them.
        /// </summary>
        public void AddCounterPayment(PaymentType pt, decimal amount, string refNum = "")
        {
            AddPayment(pt, amount, refNum);
            if (FeeCalculation.CheckPaymentType(pt.Id, "creditonline", true))
                ReceiptPayments.Last().CreditInfo = new Business.Aggregates.Payment.CreditCardInformation { Channel = Business.Aggregates.Payment.CreditCardInformation.cChannelClient };
        }


        public void UpdateReceiptInfoFromOrder(Order order)
        {
            this.AgentId = order.AgentId;
            this.ReceiptName = order.ContactName;
            this.Address1 = order.Address1;
            this.Address2 = order.Address2;
            this.City = order.City;
            this.State = order.State;
            this.Zip = order.Zip;
            this.WillCall = order.WillCall;
            this.AttentionTo = order.AttentionTo;
            if (Status != "POSTED" &&
                Status != "VOIDED" &&
                Status != "REVISED")
                this.Status = "PENDING";
        }


        public static Receipt CreateNew(Order order)
        {
            Receipt receipt = CreateNew();

            ReceiptOrder ro = new ReceiptOrder();

            if (order.Id == 0) throw new Exception("Order Must Be Saved Before Creating Receipt");

            ro.OrderId = order.Id;
            receipt.ReceiptOrders.Add(ro);

            receipt.UpdateReceiptInfoFromOrder(order);

            return receipt;


        }


        public long GetCloseOutIdFromPayments()
        {
            foreach (ReceiptPayment rp in this.ReceiptPayments)
            {
                if (rp.CloseOutId.HasValue)
                    if (rp.CloseOutId.Value > 0)
                        return rp.CloseOutId.Value;
            }
            return 0;
        }

        public long GetMaxCloseOutIdFromPayments()
        {
            long rv = 0;
            foreach (ReceiptPayment rp in this.ReceiptPayments)
            {
                if (rp.CloseOutId.HasValue)
                    if (rp.CloseOutId.Value > 0)
                        if (rp.CloseOutId.Value > rv)
                            rv = rp.CloseOutId.Value;
            }
            return rv;
        }



        public Boolean IsPosted()
        {
            return this.Status.NullSafeTrim().ToLower() == "posted";
        }

        public Boolean IsRevised()
        {
            return this.Status.NullSafeTrim().ToLower() == "revised";
        }

        public Boolean IsVoided()
        {
            return this.Status.NullSafeTrim().ToLower() == "voided";
        }

        public Boolean IsPending()
        {
            return this.Status.NullSafeTrim().ToLower() == "pending";
        }

        public Boolean IsPendingOrRevised()
        {
            return IsPending() || IsRevised();
        }


        private Order GetSingleOrder(List<Order> orders)
        {
            Order singleOrder = null; ;
            if (orders != null)
            {
                if (orders.Count > 0)
                {
                    singleOrder = orders[0];
                }
            }
            return singleOrder;
        }


        private void LogGLEntry(ReceiptGL gl, string extra = "", Boolean logOnly = false )
        {
            string msg = "";
            msg += extra;
            msg += "OrderId = " + gl.OrderId.Value.ToString();
            msg += " FeeId = " + gl.FeeId.Value.ToString();
            msg += " DocFeeId = " + gl.DocumentFeeId.Value.ToString();
            msg += " DocFeeDisbId = " + gl.DocumentFeeDisbursementId.Value.ToString();
            msg += " ReceiptPaymentId = " + gl.ReceiptPaymentId.Value.ToString();
            msg += " Amount = " + gl.Amount.Value.ToString("c");
            msg += " ReceiptDate = " + gl.ReceiptDate.Value.ToString("MM/dd/yyyy hh:mm:ss tt");
            msg += " ReceiptByUserId = " + gl.ReceiptByUserId.Value.ToString();
            msg += " ReverseEntry = " + gl.ReverseEntry.Value.ToString();
            msg += " CloseoutId = " + gl.CloseOutId.GetValueOrDefault().ToString();
            msg += " Id = " + gl.Id.ToString();


            if (logOnly == true)
                TraceLogging.LogInfo("  GL Info: " + msg);
            else
                TraceLogging.LogInfo("GL Entry: " + msg);
        }

        public void UpdateEscrowBalances(List<Order> orders, decimal amountBefore, decimal amountApplied, decimal amountAfter, long agentId, string agentName, bool updateReceipt = true)
        {
            if (updateReceipt)
            {
                EscrowBalanceBefore = amountBefore;
                EscrowAmountApplied = amountApplied;
                EscrowBalanceAfter = amountAfter;
            }

            TraceLogging.LogInfo("UpdateEscrowBalances - Agent = " + agentName + " Id = " + agentId.ToString(), GetSingleOrder(orders));
            TraceLogging.LogInfo("UpdateEscrowBalances - EscrowBalanceBefore = " + amountBefore.ToString("c"), GetSingleOrder(orders));
            TraceLogging.LogInfo("UpdateEscrowBalances - EscrowAmountApplied = " + amountApplied.ToString("c"), GetSingleOrder(orders));
            TraceLogging.LogInfo("UpdateEscrowBalances - EscrowBalanceAfter = " + amountAfter.ToString("c"), GetSingleOrder(orders));
            TraceLogging.LogInfo("UpdateEscrowBalances - UpdateReceipt = " + updateReceipt.ToString(), GetSingleOrder(orders));

            foreach (ReceiptGL rGL in ReceiptGLs)
            {
                if (rGL.Id == 0)
                {
                    rGL.EscrowBalanceBefore = amountBefore;
                    rGL.EscrowAmountApplied = amountApplied;
                    rGL.EscrowBalanceAfter = amountAfter;
                }
            }
        }

        public ACHHoldType ACHHold
        {
            get
            {
                try
                {
                    return (ACHHoldType)this.ACHHoldStatus.GetValueOrDefault();
                }
                catch
                {
                    return ACHHoldType.None;
                }
            }
            set
            {
                this.ACHHoldStatus = (int)value;
            }
        }

        public void PostACH(DateTime cashierDate, long cashierById, string comment)
        {

            if (this.ACHHold != ACHHoldType.Held)
                return;

            this.ACHHold = ACHHoldType.Released;

            this.ACHPrevCashierDate = this.CashierDate;
            this.ACHPrevCasheirByID = this.CashierByUserId;

            this.CashierDate = cashierDate;
            this.CashierByUserId = cashierById;
            var payments = from ReceiptPayment rp in ReceiptPayments
                           where rp.ACHHold == true
                           select rp;
            foreach (var payment in payments)
            {
                payment.ACHPrevReferenceNumber = payment.ReferenceNumber;
                payment.ReferenceNumber = (payment.ReferenceNumber += " " + comment).NullSafeTrim();
            }
            var gls = from ReceiptGL g in ReceiptGLs
                      where g.ACHHold == ACHHoldType.Held
                      select g;
            foreach (var gl in gls)
            {
                gl.ACHHold = ACHHoldType.Released;
                gl.ACHPrevCashierDate = gl.ReceiptDate;
                gl.ACHPrevCasheirByID = gl.ReceiptByUserId;
                gl.ReceiptDate = cashierDate;
                gl.ReceiptByUserId = cashierById;
            }
        
      }

        public void UnPostACH()
        {
            if (this.ACHHold != ACHHoldType.Released)
                return;

            this.ACHHold = ACHHoldType.Held;
            this.CashierDate = this.ACHPrevCashierDate;
            this.CashierByUserId = this.ACHPrevCasheirByID;

            var payments = from ReceiptPayment rp in ReceiptPayments
                           where rp.ACHHold == true
                           select rp;
            foreach (var payment in payments)
            {
                payment.ReferenceNumber = payment.ACHPrevReferenceNumber;
            }

            var gls = from ReceiptGL g in ReceiptGLs
                      where g.ACHHold == ACHHoldType.Released
                      select g;
            foreach (var gl in gls)
            {
                gl.ACHHold = Landmark.Domain.MainModule.Entities.ACHHoldType.Held;
                gl.ReceiptDate = this.ACHPrevCashierDate;
                gl.ReceiptByUserId = this.ACHPrevCasheirByID;
            }
        }

        public void PostGL(List<Order> orders, DateTime cashierDate, long cashierById, long closeoutId, Boolean closeoutReconciled)
        {
            TraceLogging.LogInfo("PostGL - Start", GetSingleOrder(orders));
            TraceLogging.LogInfo("- closeoutId=" + closeoutId.ToString(), GetSingleOrder(orders));
            TraceLogging.LogInfo("- closeourreconciled=" + closeoutReconciled.ToString(), GetSingleOrder(orders));
            TraceLogging.LogInfo("- AllowOneTimeOrigDayRevision=" + this.AllowOneTimeOrigDayRevision.ToString(), GetSingleOrder(orders));
            TraceLogging.LogInfo("- cashierDate=" + cashierDate.ToString("MM/dd/yyyy"), GetSingleOrder(orders));
            TraceLogging.LogInfo("- cashierById=" + cashierById.ToString(), GetSingleOrder(orders));

            ReceiptGL rc = null;
            decimal paymentAmt = 0;

            this.Status = "POSTED";

            DateTime glDate;
            Boolean useOriginalDate = false;

            if (this.AllowOneTimeOrigDayRevision != null)
            {
                if (this.AllowOneTimeOrigDayRevision.Value == true)
                {
                    useOriginalDate = true;
                    this.AllowOneTimeOrigDayRevision = false;
                }
            }

            if (closeoutReconciled == true && useOriginalDate == false)
                glDate = cashierDate;
            else
            {
                if (this.PriorCashierDate != null)
                    glDate = this.PriorCashierDate.Value;
                else
                {
                    glDate = cashierDate;
                    useOriginalDate = false;
                }
            }

            if (closeoutReconciled == true && useOriginalDate == false)
            {
                this.CashierByUserId = cashierById;
            }
            else if (this.CashierByUserId == 0)
            {
                this.CashierByUserId = cashierById;
            }


            TraceLogging.LogInfo("- useOriginaldate=" + useOriginalDate.ToString(), GetSingleOrder(orders));
            TraceLogging.LogInfo("- glDate=" + glDate.ToString("MM/dd/yyyy"), GetSingleOrder(orders));

            this.CashierDate = glDate;
            if (this.OriginalCashierDate.GetValueOrDefault() == DateTime.MinValue)
                if (this.PriorCashierDate.GetValueOrDefault() == DateTime.MinValue)
                    OriginalCashierDate = this.CashierDate;

            TraceLogging.LogInfo("- CashierDate=" + this.CashierDate.Value.ToString("MM/dd/yyyy"), GetSingleOrder(orders));


            CheckFeesForMaxGLPost(orders);


            PostingSteps steps = PostingSteps.CreateNew(); 
            do
            {
                foreach (ReceiptPayment p in ReceiptPayments.Where(t => t.NSF.GetValueOrDefault() == false))
                {
                    if (this.PreventDeferredPaymentsPayingNonDeferredFees)
                        if ((steps.ProcessNonDeferred && p.IsDeferred) || (steps.ProcessDeferred && p.IsNotDeferred))
                            continue;

                    if (p.CloseOutId == null || p.CloseOutId == 0) // only if not set in previous posting
                    {
                        p.CloseOutId = closeoutId;
                        TraceLogging.LogInfo("Payment CloseutId Changed to: " + closeoutId.ToString() + " , paymentid= " + p.Id.ToString());
                    }

                    
                    if (p.PaymentAmount != null)
                        paymentAmt = p.PaymentAmount.Value;
                    else
                        paymentAmt = 0;


                    if (this.ACHHold == ACHHoldType.None && p.ACHHold == true && paymentAmt > 0)
                        this.ACHHold = ACHHoldType.Held;

                    TraceLogging.LogInfo("Payment Amount: " + paymentAmt.ToString("c") + " Id= " + p.Id);
                    foreach (Order order in orders)
                    {
                        if (paymentAmt <= 0)
                            break;

                        foreach (Document doc in order.Documents)
                        {
                            if (paymentAmt <= 0)
                                break;
                            foreach (DocumentFee fee in doc.DocumentFees)
                            {
                                if (paymentAmt <= 0)
                                    break;
                                foreach (DocumentFeeDisbursement fd in fee.DocumentFeeDisbursements)
                                {
                                    if (paymentAmt <= 0)
                                        break;
                                    if (this.PreventDeferredPaymentsPayingNonDeferredFees)
                                        if (steps.ProcessDeferred && CanNotDeferFeeDisbursement(fee, fd))
                                            continue;
                                    if (fd.AmountLeftToDisburse(true) > 0)
                                    {
                                        TraceLogging.LogInfo("Fee Amount: " + fd.AmountLeftToDisburse(true).ToString("c") + " Id= " + fd.Id);
                                        rc = ReceiptGL.CreateNew();
                                        if (ACHHold == ACHHoldType.Held && p.ACHHold == true)
                                            rc.ACHHold = this.ACHHold;
                                        rc.Location = this.Location;
                                        rc.OrderId = order.Id;
                                        rc.AgentId = order.AgentId.GetValueOrDefault(0);
                                        rc.DocumentID = doc.Id;
                                        rc.DocumentFeeId = fee.Id;
                                        rc.DeferredOrderId = fee.DeferredOrderId.GetValueOrDefault(0);
                                        rc.DocumentFeeDisbursementId = fd.Id;
                                        rc.FeeId = fee.FeeId;
                                        rc.FeeGLId = GetGLReMap(doc, fee, fd);
                                        rc.ReceiptPaymentId = p.Id;
                                        rc.PaymentTypeId = p.PaymentTypeId;
                                        rc.PaymentRefNum = p.ReferenceNumber;
                                        rc.CloseOutId = p.CloseOutId.GetValueOrDefault();
                                        rc.PaymentGLId = p.GLNumberId;
                                        rc.FeeGLAgentId = GetFeeGLAgentID(rc.FeeGLId.GetValueOrDefault());

                                        if (paymentAmt >= fd.AmountLeftToDisburse(true))  // over payment 
                                            rc.Amount = fd.AmountLeftToDisburse(true);
                                        else
                                            rc.Amount = paymentAmt;

                                        paymentAmt = paymentAmt - rc.Amount.Value;

                                        fd.AmountPaid = fd.AmountPaid + rc.Amount.Value;
                                        fd.AmountOutstanding = fd.OverridenAmount - fd.AmountPaid;

                                        rc.ReceiptDate = CashierDate;
                                        rc.ReceiptByUserId = CashierByUserId;
                                        rc.ReverseEntry = false;

                                        rc.CreateByUserId = cashierById;
                                        rc.ModifyByUserId = cashierById;

                                        ReceiptGLs.Add(rc);
                                        LogGLEntry(rc);
                                    }

                                }
                            }
                        }

                        order.Status = "POSTED";
                    }

                    // ********************************* OverPayments **********************************
                    foreach (Order order in orders)
                    {
                        if (paymentAmt >= 0)
                            break;

                        foreach (Document doc in order.Documents)
                        {
                            if (paymentAmt >= 0)
                                break;
                            foreach (DocumentFee fee in doc.DocumentFees)
                            {
                                if (paymentAmt >= 0)
                                    break;
                                foreach (DocumentFeeDisbursement fd in fee.DocumentFeeDisbursements)
                                {
                                    if (paymentAmt >= 0)
                                        break;
                                    if (this.PreventDeferredPaymentsPayingNonDeferredFees)
                                        if (steps.ProcessDeferred && CanNotDeferFeeDisbursement(fee, fd))
                                            continue;
                                    if (fd.AmountLeftToDisburse(false) < 0) // overpayments  
                                    {
                                        TraceLogging.LogInfo("Fee Amount: " + fd.AmountLeftToDisburse(false).ToString("c") + " Id= " + fd.Id);
                                        rc = ReceiptGL.CreateNew();
                                        if (ACHHold == ACHHoldType.Held && p.ACHHold == true)
                                            rc.ACHHold = this.ACHHold;
                                        rc.Location = this.Location;
                                        rc.OrderId = order.Id;
                                        rc.AgentId = order.AgentId.GetValueOrDefault(0);
                                        rc.DocumentID = doc.Id;
                                        rc.DocumentFeeId = fee.Id;
                                        rc.DeferredOrderId = fee.DeferredOrderId.GetValueOrDefault(0);
                                        rc.DocumentFeeDisbursementId = fd.Id;
                                        rc.FeeId = fee.FeeId;
                                        rc.FeeGLId = GetGLReMap(doc, fee, fd);
                                        rc.ReceiptPaymentId = p.Id;
                                        rc.PaymentTypeId = p.PaymentTypeId;
                                        rc.PaymentRefNum = p.ReferenceNumber;
                                        rc.CloseOutId = p.CloseOutId.GetValueOrDefault();
                                        rc.PaymentGLId = p.GLNumberId;
                                        rc.FeeGLAgentId = GetFeeGLAgentID(rc.FeeGLId.GetValueOrDefault());


                                        if (Math.Abs(paymentAmt) >= Math.Abs(fd.AmountLeftToDisburse(false))) // over payment 
                                            rc.Amount = fd.AmountLeftToDisburse(false);
                                        else
                                            rc.Amount = paymentAmt;

                                        paymentAmt = paymentAmt - rc.Amount.Value;

                                        fd.AmountPaid = fd.AmountPaid + rc.Amount.Value;
                                        fd.AmountOutstanding = fd.OverridenAmount - fd.AmountPaid;

                                        rc.ReceiptDate = CashierDate;
                                        rc.ReceiptByUserId = CashierByUserId;
                                        rc.ReverseEntry = false;

                                        rc.CreateByUserId = cashierById;
                                        rc.ModifyByUserId = cashierById;

                                        ReceiptGLs.Add(rc);
                                        LogGLEntry(rc);
                                    }

                                }
                            }
                        }

                        order.Status = "POSTED";
                    }
                }
                steps.NextStep();
            } while (steps.StepsRemaining && this.PreventDeferredPaymentsPayingNonDeferredFees);
            TraceLogging.LogInfo("PostGL - End", GetSingleOrder(orders));
        }



        public long? GetGLReMap(Document doc, DocumentFee f, DocumentFeeDisbursement fd)
        {
            if (FeeCalculation.Fees == null) return fd.GLNumberId;
            
            Jurisdiction j = doc.GetJurisdiction(f);
            if (j == null) return fd.GLNumberId;

            Fee fee = FeeCalculation.Fees.FirstOrDefault(t => t.Id == f.FeeId.GetValueOrDefault());
            if (fee == null) return fd.GLNumberId;

            FeeDisbursement fDis = fee.FeeDisbursements.FirstOrDefault(t => t.Id == fd.FeeDisbursementId.GetValueOrDefault());
            if (fDis == null) return fd.GLNumberId;

            long? glMapNumber = 0;
            switch (fDis.GLMapValue)
            {
                case GLMapEnum.CIP1Fund:
                    glMapNumber = j.CIP1FundAccountId;
                    break;

                case GLMapEnum.CIP1Penalty:
                    glMapNumber = j.CIP1PenaltyAccountId;
                    break;

                case GLMapEnum.CIP1Interest:
                    glMapNumber = j.CIP1InterestAccountId;
                    break;

                case GLMapEnum.CIP2Fund:
                    glMapNumber = j.CIP2FundAccountId;
                    break;

                case GLMapEnum.CIP2Penalty:
                    glMapNumber = j.CIP2PenaltyAccountId;
                    break;

                case GLMapEnum.CIP2Interest:
                    glMapNumber = j.CIP2InterestAccountId;
                    break;
            }

            if (glMapNumber.GetValueOrDefault() == 0) glMapNumber = fd.GLNumberId;
            return glMapNumber;
        }

        public List<GLNumber> GLNumbers { get; set; }

        private long GetFeeGLAgentID (long feeGLId)
        {
            if (this.GLNumbers == null) return 0;

            GLNumber item = GLNumbers.FirstOrDefault(t => t.Id == feeGLId);
            if (item != null)
                {
                    if (item.Id == feeGLId)
                        return item.AgentId.GetValueOrDefault();
                }
            return 0;
        }


        #region DEFER PROPERTIES
        public bool PreventDeferredPaymentsPayingNonDeferredFees
        {
            get
            {
                if (FeeCalculation.Settings == null || FeeCalculation.Settings.Count == 0)
                    return false;
                return FeeCalculation.PreventDeferredPaymentsPayingNonDeferredFees;
            }
        }

        public bool CanNotDeferFeeDisbursement(DocumentFee df, DocumentFeeDisbursement dfd)
        {
            if (FeeCalculation.Fees == null || FeeCalculation.Fees.Count == 0)
                return false;

            Fee fee = FeeCalculation.Fees.FirstOrDefault(t => t.Id == df.FeeId.GetValueOrDefault());
            if (fee == null)
                return false;
            if (fee.Id != df.FeeId.GetValueOrDefault())
                return false;

            FeeDisbursement feeDisbursement = fee.FeeDisbursements.FirstOrDefault(t => t.Id == dfd.FeeDisbursementId.GetValueOrDefault());
            if (feeDisbursement == null)
                return false;

            if (feeDisbursement.Id != dfd.FeeDisbursementId.GetValueOrDefault())
                return false;
            return feeDisbursement.CanNotDefer;
        }

        #endregion DEFER PROPERTIES

        public bool UseOriginalDate(bool closeoutReconciled)
        {
            bool useOriginalDate = true;
            if (closeoutReconciled == true)
                if (this.AllowOneTimeOrigDayRevision.GetValueOrDefault() == false)
                    useOriginalDate = false;
            return useOriginalDate;
        }

        public void ReviseGL(List<Order> orders, DateTime cashierDate, long cashierById, Boolean closeoutReconciled, Boolean deleteSameDayNonClosedGLEntries, long paymentID = 0, Boolean nsf = false, NSFOption nsfOption = NSFOption.AllowAndUseOrigDate)
        {
            decimal nsfEscrowTotal = 0;
            ReviseGL(orders, cashierDate, cashierById, closeoutReconciled, deleteSameDayNonClosedGLEntries, paymentID, nsf, nsfOption, ref nsfEscrowTotal);
        }

        public void ReviseGL(List<Order> orders, DateTime cashierDate, long cashierById, Boolean closeoutReconciled, Boolean deleteSameDayNonClosedGLEntries, long paymentID, Boolean nsf, NSFOption nsfOption, ref decimal nsfEscrowTotal)
        {
            ReceiptGL rc;
            int reverseFactor = -1;
            DateTime glDate;
            Boolean useOriginalDate = false;

            TraceLogging.LogInfo("ReviseGL - Start", GetSingleOrder(orders));
            TraceLogging.LogInfo("- closeourreconciled=" + closeoutReconciled.ToString(), GetSingleOrder(orders));
            TraceLogging.LogInfo("- AllowOneTimeOrigDayRevision=" + this.AllowOneTimeOrigDayRevision.ToString(), GetSingleOrder(orders));
            TraceLogging.LogInfo("- deleteSameDayNonClosedGLEntries=" + deleteSameDayNonClosedGLEntries.ToString(), GetSingleOrder(orders));
            TraceLogging.LogInfo("- cashierDate=" + cashierDate.ToString("MM/dd/yyyy"), GetSingleOrder(orders));
            TraceLogging.LogInfo("- cashierById=" + cashierById.ToString(), GetSingleOrder(orders));

            if (paymentID == 0)
            {
                if (this.AllowOneTimeOrigDayRevision != null)
                {
                    if (this.AllowOneTimeOrigDayRevision.Value == true)
                    {
                        useOriginalDate = true;
                    }
                }
                if (closeoutReconciled == true && useOriginalDate == false)
                    glDate = cashierDate;
                else
                {
                    if (this.CashierDate != null)
                        glDate = this.CashierDate.Value;
                    else
                    {
                        glDate = cashierDate;
                        useOriginalDate = false;
                    }
                }
            }
            else if (nsfOption == NSFOption.AllowAndUseOrigDate)
            {
                glDate = this.CashierDate.Value;
                useOriginalDate = true;
            }
            else
            {
                glDate = cashierDate;
                useOriginalDate = false;
            }


            TraceLogging.LogInfo("- useOriginaldate=" + useOriginalDate.ToString(), GetSingleOrder(orders));
            TraceLogging.LogInfo("- glDate=" + glDate.ToString("MM/dd/yyyy"), GetSingleOrder(orders));

            if (paymentID == 0)
            {
                if (this.CashierDate != null)
                    if (this.CashierDate != null)
                        this.PriorCashierDate = this.CashierDate;
                TraceLogging.LogInfo("- PriorCashierDate=" + this.PriorCashierDate.GetValueOrDefault(new DateTime(2000, 1, 1)).ToString("MM/dd/yyyy"), GetSingleOrder(orders));
                this.CashierDate = null;
            }
            TraceLogging.LogInfo("Total GL Count=" + ReceiptGLs.Count.ToString(), GetSingleOrder(orders));

            List<ReceiptGL> glList = new List<ReceiptGL>();
            List<long> skipList = new List<long>();
            foreach (ReceiptGL gl in ReceiptGLs.OrderByDescending(t => t.Id))
            {
                if (paymentID > 0)
                    if (!(gl.ReceiptPaymentId.GetValueOrDefault() == paymentID))
                        continue;

                if (paymentID == 0)
                    if (gl.NSF.GetValueOrDefault() == true)
                        if (gl.ReverseEntry.GetValueOrDefault() == true)
                            continue;

                if (skipList.Contains(gl.Id))
                {
                    LogGLEntry(gl, " Skipping Item on SkipList", true);
                    continue;
                }

                if (paymentID == 0)
                {
                    if (gl.ReverseEntry != null)
                        if (gl.ReverseEntry.Value == true)
                        {
                            LogGLEntry(gl, " Reversal Flagging Stopped by: ", true);
                            break;
                        }
                    if (ReceiptPayments.Any(t => t.Id == gl.ReceiptPaymentId.GetValueOrDefault() && t.NSF.GetValueOrDefault() == true))
                    {
                        LogGLEntry(gl, " Skipping Currently NSF'd Payment", true);
                        continue;
                    }
                     
                   
                }
                else
                {
                    if (nsf == true)
                    {
                        if (gl.ReverseEntry.GetValueOrDefault() == true)
                        {
                            LogGLEntry(gl, " Reversal Flagging Stopped by: ", true);
                            break;
                        }
                    }
                    else if (gl.ReverseEntry.GetValueOrDefault() == false)
                    {
                        LogGLEntry(gl, " Reversal Flagging Stopped by: ", true);
                        break;
                    }
                }

                if (paymentID == 0)
                {
                    glList.Add(gl);
                    LogGLEntry(gl, " Flagged For Reversal: ", true);

                    if (gl.NSF.GetValueOrDefault() == true)
                        if (gl.ReverseId.GetValueOrDefault() > 0)
                        {
                            LogGLEntry(gl, " Finding Reverse NSF Item for SkipList", true);
                            ReceiptGL reverseNSF = ReceiptGLs.FirstOrDefault(t => t.Id == gl.ReverseId.GetValueOrDefault());
                            while (reverseNSF != null)
                            {
                                if (reverseNSF.ReverseId.GetValueOrDefault() > 0)
                                {
                                    LogGLEntry(reverseNSF, " Finding Orig Item for SkipList", true);
                                    ReceiptGL origItem = ReceiptGLs.FirstOrDefault(t => t.Id == reverseNSF.ReverseId.GetValueOrDefault());
                                    if (origItem != null)
                                        if (origItem.Id > 0)
                                        {
                                            LogGLEntry(origItem, " Adding Orig Item to SkipList", true);
                                            skipList.Add(origItem.Id);
                                            reverseNSF = ReceiptGLs.FirstOrDefault(t => t.Id == origItem.ReverseId.GetValueOrDefault());
                                        }
                                        else
                                            reverseNSF = null;
                                    else
                                        reverseNSF = null;
                                }
                                else
                                    reverseNSF = null;
                            }
                        }
                }
                else
                {
                    glList.Add(gl);
                }
            }
            TraceLogging.LogInfo("Process GL Count=" + glList.Count.ToString(), GetSingleOrder(orders));
            foreach (ReceiptGL gl in glList)
            {
                if (deleteSameDayNonClosedGLEntries == true && closeoutReconciled == false)
                {
                    LogGLEntry(gl, "DELETED: ");
                    ReceiptGLs.Remove(gl);
                    UpdateFeeDisbursementAmounts(gl, orders, -1);
                }
                else
                {
                    rc = ReceiptGL.CreateNew();

                    rc.ReverseId = gl.Id;

                    rc.NSF = paymentID > 0;
                    rc.ACHHold = gl.ACHHold;
                    rc.Location = this.Location;
                    rc.AgentId = gl.AgentId;
                    rc.DeferredOrderId = gl.DeferredOrderId;
                    rc.OrderId = gl.OrderId;
                    rc.DocumentID = gl.DocumentID;
                    rc.DocumentFeeId = gl.DocumentFeeId;
                    rc.DocumentFeeDisbursementId = gl.DocumentFeeDisbursementId;
                    rc.FeeId = gl.FeeId;
                    rc.FeeGLId = gl.FeeGLId;
                    rc.ReceiptPaymentId = gl.ReceiptPaymentId;
                    rc.PaymentTypeId = gl.PaymentTypeId;
                    rc.PaymentRefNum = gl.PaymentRefNum;
                    rc.CloseOutId = gl.CloseOutId;
                    rc.PaymentGLId = gl.PaymentGLId;

                    rc.ReverseEntry = true;
                    if (paymentID > 0 && nsf == false)
                        rc.ReverseEntry = false;

                    rc.Amount = gl.Amount * reverseFactor;

                    rc.ReceiptDate = glDate;

                    if (paymentID == 0)
                    {
                        if (closeoutReconciled == true && useOriginalDate == false)
                        {
                            rc.ReceiptByUserId = cashierById;
                        }
                        else
                        {
                            rc.ReceiptByUserId = gl.ReceiptByUserId;
                        }
                    }
                    else
                    {
                        rc.ReceiptByUserId = cashierById;
                        if (nsf == false && nsfOption == NSFOption.AllowAndUseTodaysDate)
                        {
                            rc.ReceiptDate = gl.ReceiptDate;
                        }
                    }


                    if (FeeCalculation.CheckFeeType(rc.FeeId.GetValueOrDefault(), FeeProgramControl.ESCROWDEPOSITREFUNDFEE.ToString()))
                        nsfEscrowTotal += rc.Amount.GetValueOrDefault();

                    if (FeeCalculation.CheckPaymentType(rc.PaymentTypeId.GetValueOrDefault(), "ESCROW", false))
                        nsfEscrowTotal += (rc.Amount.GetValueOrDefault() * -1);

                    rc.CreateByUserId = cashierById;
                    rc.ModifyByUserId = cashierById;

                    ReceiptGLs.Add(rc);

                    UpdateFeeDisbursementAmounts(rc, orders);


                    LogGLEntry(rc);

                }
            }
            if (paymentID == 0)
            {
                this.Status = "REVISED";
                CheckFeesForMaxGLRevise(orders);
            }
            TraceLogging.LogInfo("ReviseGL - End", GetSingleOrder(orders));
        }

        private void UpdateFeeDisbursementAmounts(ReceiptGL gl, List<Order> orders, int factor = 1)
        {
            if (gl.DocumentFeeDisbursementId == null || gl.DocumentFeeDisbursementId <= 0)
                return;

            foreach (Order order in orders)
                foreach (Document doc in order.Documents)
                    foreach (DocumentFee fee in doc.DocumentFees)
                    {
                        foreach (DocumentFeeDisbursement fd in fee.DocumentFeeDisbursements)
                        {
                            if (fd.Id == gl.DocumentFeeDisbursementId.GetValueOrDefault())
                            {
                                fd.AmountPaid += gl.Amount.Value * factor;
                                fd.AmountOutstanding = fd.OverridenAmount - fd.AmountPaid;
                            }
                        }
                    }
        }


        public void VoidGL(List<Order> orders, DateTime cashierDate, long cashierById, Boolean closeoutReconciled, Boolean deleteSameDayNonClosedGLEntries, long closeoutId)
        {
            TraceLogging.LogInfo("VoidGL - Start", GetSingleOrder(orders));
            ReviseGL(orders, cashierDate, cashierById, closeoutReconciled, deleteSameDayNonClosedGLEntries);

            foreach (ReceiptPayment rp in ReceiptPayments)
            {
                rp.UVPaymentAmount = rp.PaymentAmount;
                rp.PaymentAmount = 0;
            }

            PostGL(orders, cashierDate, cashierById, closeoutId, closeoutReconciled);

            this.VoidDate = cashierDate;
            this.VoidByUserId = this.CashierByUserId;
            this.Status = "VOIDED";
            TraceLogging.LogInfo("VoidGL - End", GetSingleOrder(orders));
        }

        public void UnVoidGL(List<Order> orders, DateTime cashierDate, long cashierById, Boolean closeoutReconciled, Boolean deleteSameDayNonClosedGLEntries, long closeoutId)
        {
            TraceLogging.LogInfo("UnVoidGL - Start", GetSingleOrder(orders));
            ReviseGL(orders, cashierDate, cashierById, closeoutReconciled, deleteSameDayNonClosedGLEntries);

            foreach (ReceiptPayment rp in ReceiptPayments)
            {
                rp.PaymentAmount = rp.UVPaymentAmount;
            }

            PostGL(orders, cashierDate, cashierById, closeoutId, closeoutReconciled);

            this.VoidDate = null;
            this.VoidByUserId = this.CashierByUserId;
            TraceLogging.LogInfo("UnVoidGL - End", GetSingleOrder(orders));
        }

        public DateTime LedgerDate
        {
            get
            {
                return this.CashierDate.GetValueOrDefault().Date;
            }
        }

        public string LedgerParty
        {
            get { return this.ReceiptName.NullSafeTrim(); }
        }

        public decimal LedgerCredit
        {
            get
            {
                if (IsVoided())
                    return 0;

                if (IsRevised())
                    return 0;

                return GetLedgerAmount();
            }
        }

        public decimal LedgerDebit
        {
            get { return 0; }
        }

        public int LedgerType
        {
            get
            {
                return 0;
            }
        }

        public string LedgerNote
        {
            get
            {
                if(IsVoided())
                    return "VOIDED: " + this.Notes.NullSafeTrim();

                if(IsRevised())
                    return "REVISED: " + this.Notes.NullSafeTrim();

                return this.Notes.NullSafeTrim();
            }
        }



        public ObservableCollection<ReceiptGL> GLs
        {
            get
            {
                if (_gls == null)
                {
                    _gls = new ObservableCollection<ReceiptGL>();

                }
                _gls.Clear();
                foreach (ReceiptGL gl in this.ReceiptGLs)
                {
                    Fee fee = FeeCalculation.Fees.FirstOrDefault(t => t.Id == gl.FeeId.GetValueOrDefault());
                    if (fee?.ProgramControl.NullSafeTrimToLower() != "transferbond")
                        if (fee?.ProgramControl.NullSafeTrimToLower() != "condodeposit")
                            continue;

                    _gls.Add(gl);
                }
                    
                return _gls;
            }
        }


        public string LedgerDescription
        {
            get { return "Receipt # " + this.ReceiptNumber.ToString(); }
        }

        public decimal GetLedgerAmount()
        {
            decimal amt = 0;
            foreach (ReceiptGL gl in this.ReceiptGLs)
            {
                Fee fee = FeeCalculation.Fees.FirstOrDefault(t => t.Id == gl.FeeId);
                if (fee?.ProgramControl.NullSafeTrimToLower() != "transferbond")
                    if (fee?.ProgramControl.NullSafeTrimToLower() != "condodeposit")
                        continue;

                amt += gl.Amount.GetValueOrDefault();
            }
            return amt;
        }


        public static ReceiptNumberDisplayFormat ReceiptNumberDisplayFormat { get; set; }

        public void OnReceiptNumberPostedCountChange()
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs("ReceiptNumberFormatted"));
        }

        public string ReceiptNumberFormatted
        {
            get
            {
                if (!ReceiptNumber.HasValue || ReceiptNumber == 0)
                    return "";

                switch (ReceiptNumberDisplayFormat)
                {
                    case ReceiptNumberDisplayFormat.ReceiptNumberDotPostedCount:
                        return ReceiptNumber.GetValueOrDefault().ToString() + "." + PostCount.GetValueOrDefault().ToString();
                    case ReceiptNumberDisplayFormat.ReceiptNumberAlpha:
                        if (PostCount.GetValueOrDefault() <= 1)
                            return ReceiptNumber.GetValueOrDefault().ToString();
                        else
                            return ReceiptNumber.GetValueOrDefault().ToString() + IntToLetters(PostCount.GetValueOrDefault() - 1);
                    default:
                        return ReceiptNumber.GetValueOrDefault().ToString();
                }
            }
        }

        public static string IntToLetters(int value)
        {
            string result = string.Empty;
            while (--value >= 0)
            {
                result = (char)('A' + value % 26) + result;
                value /= 26;
            }
            return result;
        }

        #region Primitive Properties

        [DataMember]
        public long Id
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    PublishChanged("Id", _id, value);
                    if (ChangeTracker.ChangeTrackingEnabled && ChangeTracker.State != ObjectState.Added)
                    {
                        throw new InvalidOperationException("The property 'Id' is part of the object's key and cannot be changed. Changes to key properties can only be made when the object is not being tracked or is in the Added state.");
                    }
                    _id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public long? AgentId
        {
            get { return _agentId; }
            set
            {
                if (_agentId != value)
                {
                    PublishChanged("AgentId", _agentId, value);
                    RecordOriginalNullableValue("AgentId", _agentId);
                    _agentId = value;
                    OnPropertyChanged("AgentId");
                }
            }
        }

        [DataMember]
        public string ReceiptName
        {
            get { return _receiptName; }
            set
            {
                if (_receiptName != value)
                {
                    PublishChanged("ReceiptName", _receiptName, value);
                    ChangeTracker.RecordOriginalValue("ReceiptName", _receiptName);
                    _receiptName = value;
                    OnPropertyChanged("ReceiptName");
                }
            }
        }

        [DataMember]
        public string Address1
        {
            get { return _address1; }
            set
            {
                if (_address1 != value)
                {
                    PublishChanged("Address1", _address1, value);
                    ChangeTracker.RecordOriginalValue("Address1", _address1);
                    _address1 = value;
                    OnPropertyChanged("Address1");
                }
            }
        }

        [DataMember]
        public string Address2
        {
            get { return _address2; }
            set
            {
                if (_address2 != value)
                {
                    PublishChanged("Address2", _address2, value);
                    ChangeTracker.RecordOriginalValue("Address2", _address2);
                    _address2 = value;
                    OnPropertyChanged("Address2");
                }
            }
        }

        [DataMember]
        public string City
        {
            get { return _city; }
            set
            {
                if (_city != value)
                {
                    PublishChanged("City", _city, value);
                    ChangeTracker.RecordOriginalValue("City", _city);
                    _city = value;
                    OnPropertyChanged("City");
                }
            }
        }

        [DataMember]
        public string State
        {
            get { return _state; }
            set
            {
                if (_state != value)
                {
                    PublishChanged("State", _state, value);
                    ChangeTracker.RecordOriginalValue("State", _state);
                    _state = value;
                    OnPropertyChanged("State");
                }
            }
        }

        [DataMember]
        public string Zip
        {
            get { return _zip; }
            set
            {
                if (_zip != value)
                {
                    PublishChanged("Zip", _zip, value);
                    ChangeTracker.RecordOriginalValue("Zip", _zip);
                    _zip = value;
                    OnPropertyChanged("Zip");
                }
            }
        }

        [DataMember]
        public string Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    PublishChanged("Status", _status, value);
                    ChangeTracker.RecordOriginalValue("Status", _status);
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }

        [DataMember]
        public long? ReceiptNumber
        {
            get { return _receiptNumber; }
            set
            {
                if (_receiptNumber != value)
                {
                    PublishChanged("ReceiptNumber", _receiptNumber, value);
                    RecordOriginalNullableValue("ReceiptNumber", _receiptNumber);
                    _receiptNumber = value;
                    OnPropertyChanged("ReceiptNumber");
                }
            }
        }

        [DataMember]
        public long? CashierByUserId
        {
            get { return _cashierByUserId; }
            set
            {
                if (_cashierByUserId != value)
                {
                    PublishChanged("CashierByUserId", _cashierByUserId, value);
                    RecordOriginalNullableValue("CashierByUserId", _cashierByUserId);
                    if (!IsDeserializing)
                    {
                        if (CashierByUser != null && CashierByUser.Id != value)
                        {
                            CashierByUser = null;
                        }
                    }
                    _cashierByUserId = value;
                    OnPropertyChanged("CashierByUserId");
                }
            }
        }

        [DataMember]
        public DateTime? CashierDate
        {
            get { return _cashierDate; }
            set
            {
                if (_cashierDate != value)
                {
                    PublishChanged("CashierDate", _cashierDate, value);
                    RecordOriginalNullableValue("CashierDate", _cashierDate);
                    _cashierDate = value;
                    OnPropertyChanged("CashierDate");
                }
            }
        }

        [DataMember]
        public long? VoidByUserId
        {
            get { return _voidByUserId; }
            set
            {
                if (_voidByUserId != value)
                {
                    PublishChanged("VoidByUserId", _voidByUserId, value);
                    RecordOriginalNullableValue("VoidByUserId", _voidByUserId);
                    if (!IsDeserializing)
                    {
                        if (VoidByUser != null && VoidByUser.Id != value)
                        {
                            VoidByUser = null;
                        }
                    }
                    _voidByUserId = value;
                    OnPropertyChanged("VoidByUserId");
                }
            }
        }

        [DataMember]
        public DateTime? VoidDate
        {
            get { return _voidDate; }
            set
            {
                if (_voidDate != value)
                {
                    PublishChanged("VoidDate", _voidDate, value);
                    RecordOriginalNullableValue("VoidDate", _voidDate);
                    _voidDate = value;
                    OnPropertyChanged("VoidDate");
                }
            }
        }

        [DataMember]
        public long? VoidedReceiptId
        {
            get { return _voidedReceiptId; }
            set
            {
                if (_voidedReceiptId != value)
                {
                    PublishChanged("VoidedReceiptId", _voidedReceiptId, value);
                    RecordOriginalNullableValue("VoidedReceiptId", _voidedReceiptId);
                    _voidedReceiptId = value;
                    OnPropertyChanged("VoidedReceiptId");
                }
            }
        }

        [DataMember]
        public long? LockByUserId
        {
            get { return _lockByUserId; }
            set
            {
                if (_lockByUserId != value)
                {
                    PublishChanged("LockByUserId", _lockByUserId, value);
                    RecordOriginalNullableValue("LockByUserId", _lockByUserId);
                    if (!IsDeserializing)
                    {
                        if (LockedByUser != null && LockedByUser.Id != value)
                        {
                            LockedByUser = null;
                        }
                    }
                    _lockByUserId = value;
                    OnPropertyChanged("LockByUserId");
                }
            }
        }

        [DataMember]
        public DateTime? LockDate
        {
            get { return _lockDate; }
            set
            {
                if (_lockDate != value)
                {
                    PublishChanged("LockDate", _lockDate, value);
                    RecordOriginalNullableValue("LockDate", _lockDate);
                    _lockDate = value;
                    OnPropertyChanged("LockDate");
                }
            }
        }

        [DataMember]
        public long CreateByUserId
        {
            get { return _createByUserId; }
            set
            {
                if (_createByUserId != value)
                {
                    PublishChanged("CreateByUserId", _createByUserId, value);
                    ChangeTracker.RecordOriginalValue("CreateByUserId", _createByUserId);
                    _createByUserId = value;
                    OnPropertyChanged("CreateByUserId");
                }
            }
        }

        [DataMember]
        public DateTime CreateDate
        {
            get
            {
                if (_createDate != DateTime.MinValue)
                    return _createDate;
                return DateTime.Now;
            }
            set
            {
                if (_createDate != value)
                {
                    PublishChanged("CreateDate", _createDate, value);
                    ChangeTracker.RecordOriginalValue("CreateDate", _createDate);
                    _createDate = value;
                    OnPropertyChanged("CreateDate");
                }
            }
        }

        [DataMember]
        public long? ModifyByUserId
        {
            get { return _modifyByUserId; }
            set
            {
                if (_modifyByUserId != value)
                {
                    PublishChanged("ModifyByUserId", _modifyByUserId, value);
                    RecordOriginalNullableValue("ModifyByUserId", _modifyByUserId);
                    _modifyByUserId = value;
                    OnPropertyChanged("ModifyByUserId");
                }
            }
        }

        [DataMember]
        public DateTime? ModifyDate
        {
            get
            {
                if (!_modifyDate.HasValue)
                    return DateTime.Now;
                return _modifyDate;
            }
            set
            {
                if (_modifyDate != value)
                {
                    PublishChanged("ModifyDate", _modifyDate, value);
                    RecordOriginalNullableValue("ModifyDate", _modifyDate);
                    _modifyDate = value;
                    OnPropertyChanged("ModifyDate");
                }
            }
        }

        [DataMember]
        public DateTime? PriorCashierDate
        {
            get { return _priorCashierDate; }
            set
            {
                if (_priorCashierDate != value)
                {
                    PublishChanged("PriorCashierDate", _priorCashierDate, value);
                    RecordOriginalNullableValue("PriorCashierDate", _priorCashierDate);
                    _priorCashierDate = value;
                    OnPropertyChanged("PriorCashierDate");
                }
            }
        }

        [DataMember]
        public bool? AllowOneTimeOrigDayRevision
        {
            get { return _allowOneTimeOrigDayRevision; }
            set
            {
                if (_allowOneTimeOrigDayRevision != value)
                {
                    PublishChanged("AllowOneTimeOrigDayRevision", _allowOneTimeOrigDayRevision, value);
                    RecordOriginalNullableValue("AllowOneTimeOrigDayRevision", _allowOneTimeOrigDayRevision);
                    _allowOneTimeOrigDayRevision = value;
                    OnPropertyChanged("AllowOneTimeOrigDayRevision");
                }
            }
        }

        [DataMember]
        public string WillCall
        {
            get { return _willCall; }
            set
            {
                if (_willCall != value)
                {
                    PublishChanged("WillCall", _willCall, value);
                    ChangeTracker.RecordOriginalValue("WillCall", _willCall);
                    _willCall = value;
                    OnPropertyChanged("WillCall");
                }
            }
        }

        [DataMember]
        public string AttentionTo
        {
            get { return _attentionTo; }
            set
            {
                if (_attentionTo != value)
                {
                    PublishChanged("AttentionTo", _attentionTo, value);
                    ChangeTracker.RecordOriginalValue("AttentionTo", _attentionTo);
                    _attentionTo = value;
                    OnPropertyChanged("AttentionTo");
                }
            }
        }

        [DataMember]
        public decimal? EscrowBalanceBefore
        {
            get { return _escrowBalanceBefore; }
            set
            {
                if (_escrowBalanceBefore != value)
                {
                    PublishChanged("EscrowBalanceBefore", _escrowBalanceBefore, value);
                    RecordOriginalNullableValue("EscrowBalanceBefore", _escrowBalanceBefore);
                    _escrowBalanceBefore = value;
                    OnPropertyChanged("EscrowBalanceBefore");
                }
            }
        }

        [DataMember]
        public decimal? EscrowAmountApplied
        {
            get { return _escrowAmountApplied; }
            set
            {
                if (_escrowAmountApplied != value)
                {
                    PublishChanged("EscrowAmountApplied", _escrowAmountApplied, value);
                    RecordOriginalNullableValue("EscrowAmountApplied", _escrowAmountApplied);
                    _escrowAmountApplied = value;
                    OnPropertyChanged("EscrowAmountApplied");
                }
            }
        }

        [DataMember]
        public decimal? EscrowBalanceAfter
        {
            get { return _escrowBalanceAfter; }
            set
            {
                if (_escrowBalanceAfter != value)
                {
                    PublishChanged("EscrowBalanceAfter", _escrowBalanceAfter, value);
                    RecordOriginalNullableValue("EscrowBalanceAfter", _escrowBalanceAfter);
                    _escrowBalanceAfter = value;
                    OnPropertyChanged("EscrowBalanceAfter");
                }
            }
        }

        [DataMember]
        public string Location
        {
            get { return _location; }
            set
            {
                if (_location != value)
                {
                    PublishChanged("Location", _location, value);
                    ChangeTracker.RecordOriginalValue("Location", _location);
                    _location = value;
                    OnPropertyChanged("Location");
                }
            }
        }

        [DataMember]
        public int? ACHHoldStatus
        {
            get { return _aCHHoldStatus; }
            set
            {
                if (_aCHHoldStatus != value)
                {
                    PublishChanged("ACHHoldStatus", _aCHHoldStatus, value);
                    RecordOriginalNullableValue("ACHHoldStatus", _aCHHoldStatus);
                    _aCHHoldStatus = value;
                    OnPropertyChanged("ACHHoldStatus");
                }
            }
        }

        [DataMember]
        public DateTime? ACHPrevCashierDate
        {
            get { return _aCHPrevCashierDate; }
            set
            {
                if (_aCHPrevCashierDate != value)
                {
                    PublishChanged("ACHPrevCashierDate", _aCHPrevCashierDate, value);
                    RecordOriginalNullableValue("ACHPrevCashierDate", _aCHPrevCashierDate);
                    _aCHPrevCashierDate = value;
                    OnPropertyChanged("ACHPrevCashierDate");
                }
            }
        }

        [DataMember]
        public long? ACHPrevCasheirByID
        {
            get { return _aCHPrevCasheirByID; }
            set
            {
                if (_aCHPrevCasheirByID != value)
                {
                    PublishChanged("ACHPrevCasheirByID", _aCHPrevCasheirByID, value);
                    RecordOriginalNullableValue("ACHPrevCasheirByID", _aCHPrevCasheirByID);
                    _aCHPrevCasheirByID = value;
                    OnPropertyChanged("ACHPrevCasheirByID");
                }
            }
        }

        [DataMember]
        public string Notes
        {
            get { return _notes; }
            set
            {
                if (_notes != value)
                {
                    PublishChanged("Notes", _notes, value);
                    ChangeTracker.RecordOriginalValue("Notes", _notes);
                    _notes = value;
                    OnPropertyChanged("Notes");
                }
            }
        }

        [DataMember]
        public bool? Printed
        {
            get { return _printed; }
            set
            {
                if (_printed != value)
                {
                    PublishChanged("Printed", _printed, value);
                    RecordOriginalNullableValue("Printed", _printed);
                    _printed = value;
                    OnPropertyChanged("Printed");
                }
            }
        }

        [DataMember]
        public DateTime? OriginalCashierDate
        {
            get { return _originalCashierDate; }
            set
            {
                if (_originalCashierDate != value)
                {
                    PublishChanged("OriginalCashierDate", _originalCashierDate, value);
                    RecordOriginalNullableValue("OriginalCashierDate", _originalCashierDate);
                    _originalCashierDate = value;
                    OnPropertyChanged("OriginalCashierDate");
                }
            }
        }

        [DataMember]
        public int? PostCount
        {
            get { return _postCount; }
            set
            {
                if (_postCount != value)
                {
                    PublishChanged("PostCount", _postCount, value);
                    RecordOriginalNullableValue("PostCount", _postCount);
                    _postCount = value;
                    OnPropertyChanged("PostCount");
                }
            }
        }

        [DataMember]
        public string TellerLastReceiptNumber
        {
            get { return _tellerLastReceiptNumber; }
            set
            {
                if (_tellerLastReceiptNumber != value)
                {
                    PublishChanged("TellerLastReceiptNumber", _tellerLastReceiptNumber, value);
                    ChangeTracker.RecordOriginalValue("TellerLastReceiptNumber", _tellerLastReceiptNumber);
                    _tellerLastReceiptNumber = value;
                    OnPropertyChanged("TellerLastReceiptNumber");
                }
            }
        }

        [DataMember]
        public string TellerLastReceiptCashier
        {
            get { return _tellerLastReceiptCashier; }
            set
            {
                if (_tellerLastReceiptCashier != value)
                {
                    PublishChanged("TellerLastReceiptCashier", _tellerLastReceiptCashier, value);
                    ChangeTracker.RecordOriginalValue("TellerLastReceiptCashier", _tellerLastReceiptCashier);
                    _tellerLastReceiptCashier = value;
                    OnPropertyChanged("TellerLastReceiptCashier");
                }
            }
        }

        [DataMember]
        public string TellerAllReceiptNumber
        {
            get { return _tellerAllReceiptNumber; }
            set
            {
                if (_tellerAllReceiptNumber != value)
                {
                    PublishChanged("TellerAllReceiptNumber", _tellerAllReceiptNumber, value);
                    ChangeTracker.RecordOriginalValue("TellerAllReceiptNumber", _tellerAllReceiptNumber);
                    _tellerAllReceiptNumber = value;
                    OnPropertyChanged("TellerAllReceiptNumber");
                }
            }
        }

        [DataMember]
        public string TellerAllReceiptCashier
        {
            get { return _tellerAllReceiptCashier; }
            set
            {
                if (_tellerAllReceiptCashier != value)
                {
                    PublishChanged("TellerAllReceiptCashier", _tellerAllReceiptCashier, value);
                    ChangeTracker.RecordOriginalValue("TellerAllReceiptCashier", _tellerAllReceiptCashier);
                    _tellerAllReceiptCashier = value;
                    OnPropertyChanged("TellerAllReceiptCashier");
                }
            }
        }

        private void RecordOriginalNullableValue<T>(string propertyName, T? originalValue) where T : struct
        {
            if (originalValue.HasValue)
            {
                ChangeTracker.RecordOriginalValue(propertyName, originalValue);
                return;
            }

            Type declaredType = TypeExtensions.GetDeclaredType<T?>(originalValue);
            if (declaredType == TypeExtensions.GetNullableDate())
                ChangeTracker.RecordOriginalValue(propertyName, DateTime.MinValue);
            else if (declaredType == TypeExtensions.GetNullableBool())
                ChangeTracker.RecordOriginalValue(propertyName, false);
            else if (declaredType == TypeExtensions.GetNullableInt())
                ChangeTracker.RecordOriginalValue(propertyName, 0);
            else if (declaredType == TypeExtensions.GetNullableLong())
                ChangeTracker.RecordOriginalValue(propertyName, 0L);
            else if (declaredType == TypeExtensions.GetNullableInt16())
                ChangeTracker.RecordOriginalValue(propertyName, (short)0);
            else if (declaredType == TypeExtensions.GetNullableDecimal())
                ChangeTracker.RecordOriginalValue(propertyName, decimal.Zero);
        }

        #endregion

        #region Navigation Properties

        [DataMember]
        public User CashierByUser
        {
            get { return _cashierByUser; }
            set
            {
                if (!ReferenceEquals(_cashierByUser, value))
                {
                    User previousValue = _cashierByUser;
                    _cashierByUser = value;
                    FixupCashierByUser(previousValue);
                    OnNavigationPropertyChanged("CashierByUser");
                }
            }
        }

        [DataMember]
        public User LockedByUser
        {
            get { return _lockedByUser; }
            set
            {
                if (!ReferenceEquals(_lockedByUser, value))
                {
                    User previousValue = _lockedByUser;
                    _lockedByUser = value;
                    FixupLockedByUser(previousValue);
                    OnNavigationPropertyChanged("LockedByUser");
                }
            }
        }

        [DataMember]
        public User VoidByUser
        {
            get { return _voidByUser; }
            set
            {
                if (!ReferenceEquals(_voidByUser, value))
                {
                    User previousValue = _voidByUser;
                    _voidByUser = value;
                    FixupVoidByUser(previousValue);
                    OnNavigationPropertyChanged("VoidByUser");
                }
            }
        }

        [DataMember]
        public TrackableCollection<ReceiptPayment> ReceiptPayments
        {
            get
            {
                if (_receiptPayments == null)
                {
                    _receiptPayments = new TrackableCollection<ReceiptPayment>();
                    _receiptPayments.CollectionChanged += FixupReceiptPayments;
                }
                return _receiptPayments;
            }
            set
            {
                if (!ReferenceEquals(_receiptPayments, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_receiptPayments != null)
                    {
                        _receiptPayments.CollectionChanged -= FixupReceiptPayments;
                    }
                    _receiptPayments = value;
                    if (_receiptPayments != null)
                    {
                        _receiptPayments.CollectionChanged += FixupReceiptPayments;
                    }
                    OnNavigationPropertyChanged("ReceiptPayments");
                }
            }
        }

        [DataMember]
        public TrackableCollection<ReceiptGL> ReceiptGLs
        {
            get
            {
                if (_receiptGLs == null)
                {
                    _receiptGLs = new TrackableCollection<ReceiptGL>();
                    _receiptGLs.CollectionChanged += FixupReceiptGLs;
                }
                return _receiptGLs;
            }
            set
            {
                if (!ReferenceEquals(_receiptGLs, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_receiptGLs != null)
                    {
                        _receiptGLs.CollectionChanged -= FixupReceiptGLs;
                    }
                    _receiptGLs = value;
                    if (_receiptGLs != null)
                    {
                        _receiptGLs.CollectionChanged += FixupReceiptGLs;
                    }
                    OnNavigationPropertyChanged("ReceiptGLs");
                }
            }
        }

        [DataMember]
        public TrackableCollection<ReceiptOrder> ReceiptOrders
        {
            get
            {
                if (_receiptOrders == null)
                {
                    _receiptOrders = new TrackableCollection<ReceiptOrder>();
                    _receiptOrders.CollectionChanged += FixupReceiptOrders;
                }
                return _receiptOrders;
            }
            set
            {
                if (!ReferenceEquals(_receiptOrders, value))
                {
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        throw new InvalidOperationException("Cannot set the FixupChangeTrackingCollection when ChangeTracking is enabled");
                    }
                    if (_receiptOrders != null)
                    {
                        _receiptOrders.CollectionChanged -= FixupReceiptOrders;
                    }
                    _receiptOrders = value;
                    if (_receiptOrders != null)
                    {
                        _receiptOrders.CollectionChanged += FixupReceiptOrders;
                    }
                    OnNavigationPropertyChanged("ReceiptOrders");
                }
            }
        }

        #endregion

        #region ChangeTracking

        protected virtual void OnPropertyChanged(String propertyName)
        {
            if (ChangeTracker.State != ObjectState.Added && ChangeTracker.State != ObjectState.Deleted)
            {
                ChangeTracker.State = ObjectState.Modified;
            }
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            if (ChangeTracker.State == ObjectState.Modified)
            {
                Dirty = true;
            }
        }

        protected virtual void OnNavigationPropertyChanged(String propertyName)
        {
            _propertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged { add { _propertyChanged += value; } remove { _propertyChanged -= value; } }
        private event PropertyChangedEventHandler _propertyChanged;

        [DataMember]
        public ObjectChangeTracker ChangeTracker
        {
            get
            {
                if (_changeTracker == null)
                {
                    _changeTracker = new ObjectChangeTracker();
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
                return _changeTracker;
            }
            set
            {
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging -= HandleObjectStateChanging;
                }
                _changeTracker = value;
                if (_changeTracker != null)
                {
                    _changeTracker.ObjectStateChanging += HandleObjectStateChanging;
                }
            }
        }

        private void HandleObjectStateChanging(object sender, ObjectStateChangingEventArgs e)
        {
            if (e.NewState == ObjectState.Deleted)
            {
                ClearNavigationProperties();
            }
        }

        protected bool IsDeserializing { get; private set; }

        [OnDeserializing]
        public void OnDeserializingMethod(StreamingContext context)
        {
            IsDeserializing = true;
        }

        [OnDeserialized]
        public void OnDeserializedMethod(StreamingContext context)
        {
            IsDeserializing = false;
            ChangeTracker.ChangeTrackingEnabled = true;
        }

        protected virtual void ClearNavigationProperties()
        {
            CashierByUser = null;
            LockedByUser = null;
            VoidByUser = null;
            ReceiptPayments.Clear();
            ReceiptGLs.Clear();
            ReceiptOrders.Clear();
        }

        #endregion

        #region Association Fixup

        private void FixupCashierByUser(User previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (CashierByUser != null)
            {
                CashierByUserId = CashierByUser.Id;
            }
            else if (!skipKeys)
            {
                CashierByUserId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("CashierByUser")
                    && (ChangeTracker.OriginalValues["CashierByUser"] == CashierByUser))
                {
                    ChangeTracker.OriginalValues.Remove("CashierByUser");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("CashierByUser", previousValue);
                }
                if (CashierByUser != null && !CashierByUser.ChangeTracker.ChangeTrackingEnabled)
                {
                    CashierByUser.StartTracking();
                }
            }
        }

        private void FixupLockedByUser(User previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (LockedByUser != null)
            {
                LockByUserId = LockedByUser.Id;
            }
            else if (!skipKeys)
            {
                LockByUserId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("LockedByUser")
                    && (ChangeTracker.OriginalValues["LockedByUser"] == LockedByUser))
                {
                    ChangeTracker.OriginalValues.Remove("LockedByUser");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("LockedByUser", previousValue);
                }
                if (LockedByUser != null && !LockedByUser.ChangeTracker.ChangeTrackingEnabled)
                {
                    LockedByUser.StartTracking();
                }
            }
        }

        private void FixupVoidByUser(User previousValue, bool skipKeys = false)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (VoidByUser != null)
            {
                VoidByUserId = VoidByUser.Id;
            }
            else if (!skipKeys)
            {
                VoidByUserId = null;
            }

            if (ChangeTracker.ChangeTrackingEnabled)
            {
                if (ChangeTracker.OriginalValues.ContainsKey("VoidByUser")
                    && (ChangeTracker.OriginalValues["VoidByUser"] == VoidByUser))
                {
                    ChangeTracker.OriginalValues.Remove("VoidByUser");
                }
                else
                {
                    ChangeTracker.RecordOriginalValue("VoidByUser", previousValue);
                }
                if (VoidByUser != null && !VoidByUser.ChangeTracker.ChangeTrackingEnabled)
                {
                    VoidByUser.StartTracking();
                }
            }
        }

        private void FixupReceiptPayments(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ReceiptPayment item in e.NewItems)
                {
                    item.Receipt = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ReceiptPayments", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ReceiptPayment item in e.OldItems)
                {
                    if (ReferenceEquals(item.Receipt, this))
                    {
                        item.Receipt = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReceiptPayments", item);
                    }
                }
            }
        }

        private void FixupReceiptGLs(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ReceiptGL item in e.NewItems)
                {
                    item.Receipt = this;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ReceiptGLs", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ReceiptGL item in e.OldItems)
                {
                    if (ReferenceEquals(item.Receipt, this))
                    {
                        item.Receipt = null;
                    }
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReceiptGLs", item);
                    }
                }
            }
        }

        private void FixupReceiptOrders(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (IsDeserializing)
            {
                return;
            }

            if (e.NewItems != null)
            {
                foreach (ReceiptOrder item in e.NewItems)
                {
                    item.ReceiptId = Id;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        if (!item.ChangeTracker.ChangeTrackingEnabled)
                        {
                            item.StartTracking();
                        }
                        ChangeTracker.RecordAdditionToCollectionProperties("ReceiptOrders", item);
                    }
                }
            }

            if (e.OldItems != null)
            {
                foreach (ReceiptOrder item in e.OldItems)
                {
                    item.ReceiptId = null;
                    if (ChangeTracker.ChangeTrackingEnabled)
                    {
                        ChangeTracker.RecordRemovalFromCollectionProperties("ReceiptOrders", item);
                    }
                }
            }
        }

        #endregion

        private class PostingSteps
        {
            public static PostingSteps CreateNew()
            {
                return new PostingSteps();
            }

            public PostingSteps()
            {
                this.Step = PostProcessSteps.Deferred;
            }
            public PostProcessSteps Step { get; set; }

            public void NextStep()
            {
                switch (this.Step)
                {
                    case PostProcessSteps.NonDeferred:
                        this.Step = PostProcessSteps.Done;
                        break;
                    case PostProcessSteps.Deferred:
                        this.Step = PostProcessSteps.NonDeferred;
                        break;
                }
            }

            public Boolean StepsRemaining
            {
                get
                {
                    return (this.Step != PostProcessSteps.Done);
                }
            }
            
            public Boolean ProcessNonDeferred
            {
                get
                {
                    return (this.Step == PostProcessSteps.NonDeferred);
                }
            }

            public Boolean ProcessDeferred
            {
                get
                {
                    return (this.Step == PostProcessSteps.Deferred);
                }
            }
        }

        private enum PostProcessSteps
        {
            NonDeferred = 0,
            Deferred = 1,
            Done = 2
        }
    }


}
