using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of SubscriptionHistory rows; the data layer's SubscriptionHistoryRepository implements it.
    /// </summary>
    public interface ISubscriptionHistoryRepository : IRepository<SubscriptionHistory>
    {
        SubscriptionHistory ByIdWithNoLock(int id);
    }
}
