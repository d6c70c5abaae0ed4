namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// What the data layer's card providers and receipt queries hand along with a payment: the
    /// order it pays, whether it came from the web site, and the user who takes it.
    /// </summary>
    public partial class ReceiptPayment
    {
        public long OrderId { get; set; }

        public bool WebPayment { get; set; }

        public long LoggedInUserID { get; set; }

        public string LoggedInUserName { get; set; }

        public string LoggedInUserFirstName { get; set; }

        public string LoggedInUserLastName { get; set; }
    }
}
