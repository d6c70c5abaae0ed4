using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of GLNumber rows; the data layer's GLNumberRepository implements it.
    /// </summary>
    public interface IGLNumberRepository : IRepository<GLNumber>
    {
        GLNumber ByIdWithNoLock(int id);
    }
}
