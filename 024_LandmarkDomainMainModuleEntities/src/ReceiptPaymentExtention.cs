/*
 * Keeps a process-wide record of card payments the payment provider has already approved, so later
 * checks can tell whether a payment was accepted. AddToPaymentProviderPaidList records a
 * successful payment in two static dictionaries. One is keyed by payment Id; the other is keyed by
 * the provider receipt number and is used only for Web-channel payments.
 * CreditCardProviderAlreadyAccepted checks either key, and UpdateReceiptPaymentToSuccessStatus
 * copies the stored authorization code and reference back onto a payment with the same Id. Entries
 * are only ever added, so they last as long as the process does.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility;

using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Holds an approved payment's key (a payment id or a receipt number), its authorization code
    /// and its reference number.
    /// </summary>
    public class ReceiptPaymentApproved
    {
        private const string successStatus = "SUCCESS";
        private string _authorizationCode;

        private long _paymentId;
        private string _referenceNumber;

        public long paymentId
        {
            get { return _paymentId; }
            set { _paymentId = value; }
        }

        public string AuthorizationCode
        {
            get { return _authorizationCode; }
            set { _authorizationCode = value; }
        }

        public string referenceNumber
        {
            get { return _referenceNumber; }
            set { _referenceNumber = value; }
        }

        public static string SuccessStatus { get { return successStatus; } }

        public ReceiptPaymentApproved(long paymentID, string authorizationCode, string referenceNumber)
        {
            paymentId = paymentID;
            AuthorizationCode = authorizationCode;
            this.referenceNumber = referenceNumber;
        }
    }

    public static class ReceiptPaymentExtention
    {
        /// <summary>
        /// Keyed by payment Id.
        /// </summary>
        private static readonly Dictionary<long, ReceiptPaymentApproved> DicPaid = new Dictionary<long, ReceiptPaymentApproved>();
        /// <summary>
        /// Keyed by the receipt number parsed from ReceiptNumberForCreditCardProvider, and filled
        /// only for Web-channel payments.
        /// </summary>
        private static readonly Dictionary<long, ReceiptPaymentApproved> DicPaidOrder = new Dictionary<long, ReceiptPaymentApproved>();

        public static bool CreditCardProviderAlreadyAccepted(this ReceiptPayment payment)
        {
            // A payment counts as accepted if its Id was recorded. A Web payment also counts if
            // its provider receipt number parses as a long and was recorded; an unparsable number
            // adds nothing.
            var ret = DicPaid.ContainsKey(payment.Id);

            if (!ret)
            {
                if (payment.CreditInfo != null && payment.CreditInfo.Channel == "Web")
                {
                    long receiptnumber = 0;

                    if (long.TryParse(payment.ReceiptNumberForCreditCardProvider, out receiptnumber))
                        ret = DicPaidOrder.ContainsKey(receiptnumber);
                }
            }

            return ret;
        }
        public static void AddToPaymentProviderPaidList(this ReceiptPayment rp)
        {
            // Only a Status equal to SUCCESS after trimming and upper-casing is recorded, so
            // "success" also counts. A payment Id that is already present is left unchanged.
            if (rp.Status.NullSafeTrim().ToUpper() == ReceiptPaymentApproved.SuccessStatus)
            {
                if (!DicPaid.ContainsKey(rp.Id))
                {
                    if (!string.IsNullOrWhiteSpace(rp.ReferenceNumber))
                    {
                        DicPaid.Add(rp.Id, new ReceiptPaymentApproved(rp.Id, rp.AuthorizationCode, rp.ReferenceNumber));

                        // CreditInfo is checked for null here, as in the lookup above.
                        if (rp.CreditInfo != null && rp.CreditInfo.Channel == "Web")
                        {
                            long receiptnumber = 0;

                            if (long.TryParse(rp.ReceiptNumberForCreditCardProvider, out receiptnumber)
                                && !DicPaidOrder.ContainsKey(receiptnumber))
                            {
                                // A receipt number already present keeps its earlier entry,
                                // even though the payment id was new.
                                DicPaidOrder.Add(receiptnumber, new ReceiptPaymentApproved(receiptnumber,
                                                    rp.AuthorizationCode, rp.ReferenceNumber));
                            }
                        }
                    }
                    else
                        if (!string.IsNullOrWhiteSpace(rp.PaymentToken))
                    {
                        // Without a reference number, the payment token is stored as both the
                        // authorization code and the reference. A payment with neither is not
                        // recorded.
                        DicPaid.Add(rp.Id, new ReceiptPaymentApproved(rp.Id, rp.PaymentToken, rp.PaymentToken));
                    }
                }
            }
        }
        public static void UpdateReceiptPaymentToSuccessStatus(this ReceiptPayment rp)
        {
            // Payments that were never recorded are left untouched. For a recorded one, Status
            // becomes SUCCESS and the stored code and reference overwrite the payment's own.
            if (DicPaid.ContainsKey(rp.Id))
            {
                var newRp = DicPaid[rp.Id];

                rp.Status = ReceiptPaymentApproved.SuccessStatus;
                rp.AuthorizationCode = newRp.AuthorizationCode;
                rp.ReferenceNumber = newRp.referenceNumber;
            }
        }
    }
}
