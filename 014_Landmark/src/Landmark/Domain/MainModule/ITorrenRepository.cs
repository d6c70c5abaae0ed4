using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Torren rows; the data layer's TorrenRepository implements it.
    /// </summary>
    public interface ITorrenRepository : IRepository<Torren>
    {
        Torren ByIdWithNoLock(int id);
    }
}
