using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of AppVersion rows; the data layer's AppVersionRepository implements it.
    /// </summary>
    public interface IAppVersionRepository : IRepository<AppVersion>
    {
        AppVersion ByIdWithNoLock(int id);
    }
}
