using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of UserRole rows; the data layer's UserRoleRepository implements it.
    /// </summary>
    public interface IUserRoleRepository : IRepository<UserRole>
    {
        UserRole ByIdWithNoLock(int id);
    }
}
