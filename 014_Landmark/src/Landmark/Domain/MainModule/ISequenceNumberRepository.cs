using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of SequenceNumber rows; the data layer's SequenceNumberRepository implements it.
    /// </summary>
    public interface ISequenceNumberRepository : IRepository<SequenceNumber>
    {
        SequenceNumber ByIdWithNoLock(int id);
    }
}
