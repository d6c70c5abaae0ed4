using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Role rows; the data layer's RoleRepository implements it.
    /// </summary>
    public interface IRoleRepository : IRepository<Role>
    {
        Role ByIdWithNoLock(int id);
    }
}
