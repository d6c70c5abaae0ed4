using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of WorkStation rows; the data layer's WorkStationRepository implements it.
    /// </summary>
    public interface IWorkStationRepository : IRepository<WorkStation>
    {
        WorkStation ByIdWithNoLock(int id);
    }
}
