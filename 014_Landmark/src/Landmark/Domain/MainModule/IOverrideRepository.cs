using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Override rows; the data layer's OverrideRepository implements it.
    /// </summary>
    public interface IOverrideRepository : IRepository<Override>
    {
        Override ByIdWithNoLock(int id);
    }
}
