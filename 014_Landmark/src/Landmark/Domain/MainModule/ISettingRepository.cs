using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Setting rows; the data layer's SettingRepository implements it.
    /// </summary>
    public interface ISettingRepository : IRepository<Setting>
    {
        Setting ByIdWithNoLock(int id);
    }
}
