using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of GSCCCALog rows; the data layer's GSCCCALogRepository implements it.
    /// </summary>
    public interface IGSCCCALogRepository : IRepository<GSCCCALog>
    {
        GSCCCALog ByIdWithNoLock(int id);
    }
}
