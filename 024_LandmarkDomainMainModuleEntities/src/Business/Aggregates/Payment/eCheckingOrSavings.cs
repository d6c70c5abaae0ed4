/// <summary>
/// There are no comments for Model.eCheckingOrSavings in the schema.
/// </summary>

namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment
{
    
    /// <summary>
    /// NONE is zero, so an unset account type reads as NONE.
    /// </summary>
    public enum eCheckingOrSavings
    {
        NONE,
    
        Checking,
    
        Savings,
    
        Corporate,
    
        CorporateSavings
    }
}
