using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of RoleRight rows; the data layer's RoleRightRepository implements it.
    /// </summary>
    public interface IRoleRightRepository : IRepository<RoleRight>
    {
        RoleRight ByIdWithNoLock(int id);
    }
}
