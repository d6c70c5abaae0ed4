namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// The order a payment pays, which the receipt queries of the data layer hand along with it.
    /// </summary>
    public partial class ReceiptPayment
    {
        public long OrderId { get; set; }
    }
}
