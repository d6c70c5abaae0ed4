using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of LogInfo rows; the data layer's LogInfoRepository implements it.
    /// </summary>
    public interface ILogInfoRepository : IRepository<LogInfo>
    {
        LogInfo ByIdWithNoLock(int id);
    }
}
