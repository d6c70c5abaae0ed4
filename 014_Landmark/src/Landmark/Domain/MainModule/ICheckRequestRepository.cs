using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of CheckRequest rows; the data layer's CheckRequestRepository implements it.
    /// </summary>
    public interface ICheckRequestRepository : IRepository<CheckRequest>
    {
        CheckRequest ById(int id);
        CheckRequest ByIdWithNoLock(int id);
    }
}
