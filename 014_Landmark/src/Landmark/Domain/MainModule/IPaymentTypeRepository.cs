using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of PaymentType rows; the data layer's PaymentTypeRepository implements it.
    /// </summary>
    public interface IPaymentTypeRepository : IRepository<PaymentType>
    {
        PaymentType ByIdWithNoLock(int id);
    }
}
