using Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// What a receipt payment carries besides its stored fields: the card or bank details of an
    /// electronic payment, the order number sent to the card provider, its place among the
    /// receipt's payments, and the tests on its payment type.
    /// </summary>
    public partial class ReceiptPayment
    {
        public static ReceiptPayment CreateNew()
        {
            return new ReceiptPayment { Status = "", ReferenceNumber = "" };
        }

        public CreditCardInformation CreditInfo { get; set; }

        public string ReceiptNumberForCreditCardProvider { get; set; }

        /// <summary>1-based position among the receipt's payments.</summary>
        public int Seq { get; set; }

        /// <summary>Set while an NSF check is recorded or taken back, so posting revises the receipt.</summary>
        public bool ProcessNSFOrUnNSFCheck { get; set; }

        /// <summary>Paid on the web site, so the card provider's web credentials apply.</summary>
        public bool WebPayment
        {
            get { return CreditInfo != null && CreditInfo.Channel == CreditCardInformation.cChannelWeb; }
        }

        /// <summary>The payment's type (the same row as PaymentType).</summary>
        public PaymentType PayType
        {
            get { return PaymentType; }
        }

        /// <summary>Taken outside the card provider, so it is not charged again.</summary>
        public bool ExternalPayment { get; set; }

        /// <summary>The card was charged before the order was posted.</summary>
        public bool PaidCreditCardPaidBeforePost { get; set; }

        // The cashier taking the payment, sent to the card provider.
        public long LoggedInUserID { get; set; }
        public string LoggedInUserName { get; set; }
        public string LoggedInUserFirstName { get; set; }
        public string LoggedInUserLastName { get; set; }

        /// <summary>The payment type holds ACH payments until they clear.</summary>
        public bool ACHHold
        {
            get { return PaymentType != null && PaymentType.ACHHold.GetValueOrDefault(); }
        }

        /// <summary>Paid by a deferred payment type, to be collected later.</summary>
        public bool IsDeferred
        {
            get { return PaymentType != null && PaymentType.ProgramControl.NullSafeTrim().ToLower() == "deferred"; }
        }

        public bool IsNotDeferred
        {
            get { return !IsDeferred; }
        }
    }
}
