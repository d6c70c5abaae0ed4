using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// The ledger rows of a check request: posting pays its amount out by the payment type,
    /// revising and voiding reverse the open rows, unvoiding posts it again.
    /// </summary>
    public partial class CheckRequest
    {
        private ObservableCollection<AccountingLink> _accountingLinks;

        public ObservableCollection<ReceiptGL> ReceiptGLs
        {
            get { return GLs; }
            set { _gls = value; }
        }

        public ObservableCollection<AccountingLink> AccountingLinks
        {
            get { return _accountingLinks ?? (_accountingLinks = new ObservableCollection<AccountingLink>()); }
            set { _accountingLinks = value; }
        }

        public void PostGL(DateTime glDate, long cashierById, PaymentType paymentType, bool reverseEntry, Order order)
        {
            Status = "POSTED";
            CashierDate = glDate;
            CashierByUserId = cashierById;
            AddGL(glDate, cashierById, -Amount.GetValueOrDefault(), reverseEntry, order != null ? order.Id : OrderId, order != null ? order.AgentId : null,
                paymentType != null ? paymentType.Id : (long?)null, paymentType != null ? paymentType.GLNumberId : null, CheckNumber);
        }

        /// <summary>Reverses every row not yet reversed; the check request counts as revised.</summary>
        public void ReviseGL(DateTime glDate, long cashierById, PaymentType paymentType, Order order)
        {
            foreach (var gl in GLs.Where(g => !g.ReverseEntry.GetValueOrDefault() && (g.Id == 0 || !GLs.Any(r => r.ReverseId == g.Id))).ToList())
            {
                AddGL(glDate, cashierById, -gl.Amount.GetValueOrDefault(), true, gl.OrderId, gl.AgentId, gl.PaymentTypeId, gl.PaymentGLId, gl.PaymentRefNum).ReverseId = gl.Id;
            }
            PriorCashierDate = CashierDate;
            CashierDate = glDate;
            Status = "REVISED";
        }

        private ReceiptGL AddGL(DateTime glDate, long cashierById, decimal amount, bool reverseEntry, long? orderId, long? agentId, long? paymentTypeId, long? paymentGLId, string refNum)
        {
            var gl = ReceiptGL.CreateNew();
            gl.CheckRequestId = Id;
            gl.Location = Location;
            gl.OrderId = orderId;
            gl.AgentId = agentId;
            gl.PaymentTypeId = paymentTypeId;
            gl.PaymentGLId = paymentGLId;
            gl.PaymentRefNum = refNum;
            gl.Amount = amount;
            gl.ReceiptDate = glDate;
            gl.ReceiptByUserId = cashierById;
            gl.ReverseEntry = reverseEntry;
            gl.CreateByUserId = cashierById;
            gl.ModifyByUserId = cashierById;
            GLs.Add(gl);
            return gl;
        }

        public void VoidGL(DateTime glDate, long cashierById, PaymentType paymentType, Order order)
        {
            ReviseGL(glDate, cashierById, paymentType, order);
            Status = "VOIDED";
            VoidDate = glDate;
            VoidByUserId = cashierById;
        }

        public void UnVoidGL(DateTime glDate, long cashierById, PaymentType paymentType, Order order)
        {
            PostGL(glDate, cashierById, paymentType, false, order);
            VoidDate = null;
            VoidByUserId = null;
        }

        /// <summary>The agent's escrow before, applied and after, on the request and its new rows.</summary>
        public void UpdateEscrowBalances(decimal amountBefore, decimal amountApplied, decimal amountAfter, long agentId, string agentName)
        {
            EscrowBalanceBefore = amountBefore;
            EscrowAmountApplied = amountApplied;
            EscrowBalanceAfter = amountAfter;
            foreach (var gl in GLs.Where(g => g.Id == 0))
            {
                gl.AgentId = agentId;
                gl.EscrowBalanceBefore = amountBefore;
                gl.EscrowAmountApplied = amountApplied;
                gl.EscrowBalanceAfter = amountAfter;
            }
        }
    }
}
