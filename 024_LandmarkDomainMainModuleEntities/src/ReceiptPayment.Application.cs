namespace Landmark.Domain.MainModule.Entities
{
    public partial class ReceiptPayment
    {
        // The user charging the payment, set by the order service for the card provider; not
        // stored with the payment.
        public long LoggedInUserID { get; set; }
        public string LoggedInUserName { get; set; }
        public string LoggedInUserFirstName { get; set; }
        public string LoggedInUserLastName { get; set; }

        /// <summary>Paid outside the card provider; nothing is charged for it.</summary>
        public bool ExternalPayment { get; set; }

        /// <summary>
        /// A card payment already charged before the order was posted: its token is "paid:"
        /// with the amount.
        /// </summary>
        public bool PaidCreditCardPaidBeforePost => PaymentToken.NullSafeTrim().StartsWith("paid:");
    }
}
