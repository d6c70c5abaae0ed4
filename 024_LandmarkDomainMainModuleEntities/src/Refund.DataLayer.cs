namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// The receipt a refund gives money back from, read by the refund searches.
    /// </summary>
    public partial class Refund
    {
        public Receipt Receipt { get; set; }
    }
}
