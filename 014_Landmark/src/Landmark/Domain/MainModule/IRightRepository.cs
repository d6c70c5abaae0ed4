using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Right rows; the data layer's RightRepository implements it.
    /// </summary>
    public interface IRightRepository : IRepository<Right>
    {
        Right ByIdWithNoLock(int id);
    }
}
