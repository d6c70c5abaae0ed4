using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Rate rows; the data layer's RateRepository implements it.
    /// </summary>
    public interface IRateRepository : IRepository<Rate>
    {
        Rate ByIdWithNoLock(int id);
    }
}
