/// <summary>
/// There are no comments for Model.CreditCardType in the schema.
/// </summary>

namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment
{
    /// <summary>
    /// Values are explicit and not in declared order; zero, one and two are unused, so a default
    /// value of zero matches no card type.
    /// </summary>
    public enum CreditCardType
    {
        VISA = 4,
    
        MASTERCARD = 5,
    
        DISCOVER = 6,
    
        AMEX = 3,
    
        ECHECK = 7
    }
}
