using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of UserPreference rows; the data layer's UserPreferenceRepository implements it.
    /// </summary>
    public interface IUserPreferenceRepository : IRepository<UserPreference>
    {
        UserPreference ByIdWithNoLock(int id);
    }
}
