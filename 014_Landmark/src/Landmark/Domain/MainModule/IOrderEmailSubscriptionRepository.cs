using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of OrderEmailSubscription rows; the data layer's OrderEmailSubscriptionRepository implements it.
    /// </summary>
    public interface IOrderEmailSubscriptionRepository : IRepository<OrderEmailSubscription>
    {
        OrderEmailSubscription ById(int id);
        OrderEmailSubscription ByIdWithNoLock(int id);
    }
}
