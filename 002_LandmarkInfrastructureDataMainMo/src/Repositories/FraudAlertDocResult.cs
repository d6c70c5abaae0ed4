namespace Landmark.Infrastructure.Data.MainModule.Repositories
{
    /// <summary>
    /// A document matched to a fraud alert by name, address, parcel id or legal description.
    /// </summary>
    public class FraudAlertDocResult
    {
        public long DocumentId { get; set; }

        public long FraudAlertId { get; set; }
    }
}
