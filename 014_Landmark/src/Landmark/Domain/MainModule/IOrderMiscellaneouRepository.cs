using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of OrderMiscellaneou rows; the data layer's OrderMiscellaneouRepository implements it.
    /// </summary>
    public interface IOrderMiscellaneouRepository : IRepository<OrderMiscellaneou>
    {
        OrderMiscellaneou ByIdWithNoLock(int id);
    }
}
