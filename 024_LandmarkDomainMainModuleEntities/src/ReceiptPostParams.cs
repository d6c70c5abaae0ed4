/*
 * Carries the inputs, flags and outcome messages for posting one receipt against its orders, and
 * derives the money figures that decide shortage, overpayment and deferral. Fee totals come from
 * the orders, and payment totals come from the receipt (0 when there is none). Balance,
 * OverPaymentAmount, DeferredBalance and the shortage and overage checks are differences of these
 * totals, recomputed on every call. Order is the first element of Orders, and GetNewOrder replaces
 * Orders with a single new order; AddFee and the fee-search methods work on that first order only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Domain.MainModule.Entities
{
    public class ReceiptPostParams
    {
        /// <summary>
        /// Replaces any existing Orders list rather than appending, so orders attached earlier are
        /// dropped from this object.
        /// </summary>
        public Order GetNewOrder()
        {
            var order = Entities.Order.CreateNew();
            var lOrd = new List<Order>();

            lOrd.Add(order);
            Orders = lOrd;

            return order;
        }

        public bool ForceVoidByPassChecks { get; set; }
        public bool PassedFirstSaveBeforeTransBegins { get; set; }
        public ReceiptGLOperation GLOperation { get; set; }
        public string PassedExceptionMessage { get; set; }

        /// <summary>
        /// True when any receipt payment has ProcessNSFOrUnNSFCheck set. NSFOrUnNSFRevisionPayment
        /// returns the first such payment, so the two agree on whether one exists.
        /// </summary>
        public bool IsNSFOrUnNSFRevision
        {
            get
            {
                if (Receipt == null) return false;
                return Receipt.ReceiptPayments.Any(t => t.ProcessNSFOrUnNSFCheck);
            }
        }

        public ReceiptPayment NSFOrUnNSFRevisionPayment
        {
            get
            {
                if (Receipt == null) return null;
                return Receipt.ReceiptPayments.FirstOrDefault(t => t.ProcessNSFOrUnNSFCheck);
            }
        }

        public Order Order
        {
            get
            {
                // Returns null instead of throwing when there is no order.
                if (Orders == null || Orders.Count == 0)
                    return null;
                return Orders[0];
            }
        }

        /// <summary>
        /// Swaps the first order in place and keeps the list and any other orders; Orders must
        /// already hold at least one order.
        /// </summary>
        public void ResetUnPostedOrderAfterFailedTransaction(Order freshGet)
        {
            this.Orders[0] = freshGet;
        }

        public bool ComingFromWeb { get; set; }
        public string Location { get; set; }
        public bool IsInitialDeferredOrderCall { get; set; }
        public Receipt Receipt { get; set; }
        public List<Order> Orders { get; set; }

        public CheckRequest CheckRequest { get; set; }

        public long LoggedInUser { get; set; }
        public bool CashBackFromChecksApproved { get; set; }
        public bool WaiveCheckWritingFee { get; set; }
        public bool ApproveCheckRefund { get; set; }
        public bool ApproveEscrowRefund { get; set; }
        public bool RemoveDeferredFees { get; set; }
        public bool PayCreditCardBeforePost { get; set; }
        public decimal CheckRefundAmount { get; set; }
        public decimal CheckOverPaymentAmount { get; set; }

        /// <summary>
        /// A positive refund amount takes priority; otherwise the overpayment amount is returned,
        /// even when it is zero. For example, refund 0 and overpayment 15 gives 15.
        /// </summary>
        public decimal CheckAmountForRefundOrOverPayment
        {
            get
            {
                if (CheckRefundAmount > 0)
                    return CheckRefundAmount;

                return this.CheckOverPaymentAmount;
            }
        }

        public bool ExternalPayment { get; set; }
        public Action<string> ExternalCreditCardAction { get; set; }

        /// <summary>
        /// Adds the fee to the first order only: the return inside the loop stops after one order,
        /// and an empty list reaches the exception.
        /// </summary>
        public void AddFee(Fee fee)
        {
            foreach (var order in Orders)
            {
                order.AddFee(fee);
                return;
            }

            throw new Exception("Can not add fee, missing Order");
        }

        public decimal TotalFees()
        {
            decimal ret = 0;

            foreach (var order in Orders)
            {
                ret += order.TotalFees();
            }

            return ret;
        }

        public decimal TotalCanDeferFees()
        {
            decimal ret = 0;

            foreach (var order in Orders)
            {
                ret += order.TotalCanDeferFees();
            }

            return ret;
        }

        /// <summary>
        /// Fees that cannot be deferred are what remains after the deferrable ones. For example,
        /// 100 total with 40 deferrable gives 60.
        /// </summary>
        public decimal TotalCanNotDeferFees()
        {
            return TotalFees() - TotalCanDeferFees();
        }

        public decimal TotalPayments()
        {
            if (Receipt == null) return 0;
            return Receipt.TotalPayments();
        }

        public decimal TotalDeferredPayments()
        {
            if (Receipt == null) return 0;
            return Receipt.TotalDeferredPayments();
        }

        /// <summary>
        /// For example, 40 in deferrable fees with 25 paid by deferred payments leaves 15.
        /// </summary>
        public decimal DeferredBalance()
        {
            return TotalCanDeferFees() - TotalDeferredPayments();
        }

        /// <summary>
        /// A positive result means money is still owed; OverPaymentAmount is the same difference
        /// with the sign flipped. For example, fees of 100 and payments of 80 give a Balance of 20
        /// and an OverPaymentAmount of -20.
        /// </summary>
        public decimal Balance()
        {
            return TotalFees() - TotalPayments();
        }

        /// <summary>
        /// Returns the same value as Balance, which is negative when payments exceed fees.
        /// </summary>
        public decimal ShortageAmount()
        {
            return Balance();
        }

        public decimal OverPaymentAmount()
        {
            return TotalPayments() - TotalFees();
        }

        /// <summary>
        /// HasShortage and HasOverage compare the same totals, so at most one of them is true, and
        /// neither is true when payments equal fees.
        /// </summary>
        public bool HasShortage()
        {
            return TotalPayments() < TotalFees();
        }

        public bool HasOverage()
        {
            return TotalPayments() > TotalFees();
        }

        public bool HasRefundFee()
        {
            // Scans every fee on the first order's documents for a matching ProgramControl,
            // compared after NullSafeTrimToLower.
            foreach (var doc in Order.Documents)
            {
                foreach (var fee in doc.DocumentFees)
                {
                    if (fee.ProgramControl.NullSafeTrimToLower() == "checkrefundfee")
                        return true;
                }
            }

            return false;
        }

        public bool HasOverPaymentFee()
        {
            foreach (var doc in Order.Documents)
            {
                foreach (var fee in doc.DocumentFees)
                {
                    if (fee.ProgramControl.NullSafeTrimToLower() == "overpaymentfee")
                        return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks in order and stops at the first hit: a refund fee, then an overpayment fee, then
        /// a first order whose GetTotalReetRefundAmount is above zero.
        /// </summary>
        public bool HasRefundOrOverPaymentFee()
        {
            return HasRefundFee() || HasOverPaymentFee() || HasReetRefund();
        }

        public bool HasReetRefund()
        {
            if (Order != null && Order.GetTotalReetRefundAmount() > 0)
                return true;

            return false;
        }

        public string PostExceptionMessage { get; set; }
        public string PostInformationalMessage { get; set; }
        public int RetriesPerformed { get; set; }
        public bool BadStateError { get; set; }

        public bool DataReloaded { get; set; }
    }

}
