/// <summary>
/// There are no comments for Model.FraudAlertMatchType in the schema.
/// </summary>

namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.FraudAlert
{
    
    /// <summary>
    /// Name is zero, the default for an unset field.
    /// </summary>
    public enum FraudAlertMatchType
    {
        Name,
    
        Address,
    
        ParcelID,
    
        LegalDescription,
        // names the application services use
        Parcel = ParcelID,
        Legal = LegalDescription,
    }
}
