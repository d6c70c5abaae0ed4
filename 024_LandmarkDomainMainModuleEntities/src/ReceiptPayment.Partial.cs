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
