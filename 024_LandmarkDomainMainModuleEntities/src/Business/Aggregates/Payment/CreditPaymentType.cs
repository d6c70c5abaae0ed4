/// <summary>
/// There are no comments for Model.CreditPaymentType in the schema.
/// </summary>

namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.Payment
{
    
    /// <summary>
    /// Credit is zero, the default for an unset field.
    /// </summary>
    public enum CreditPaymentType
    {
        Credit,
    
        ECheck,
        Debit
    }
}
