using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of SuspenseCode rows; the data layer's SuspenseCodeRepository implements it.
    /// </summary>
    public interface ISuspenseCodeRepository : IRepository<SuspenseCode>
    {
        SuspenseCode ByIdWithNoLock(int id);
    }
}
