using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of BelmeTroParticipant rows; the data layer's BelmeTroParticipantRepository implements it.
    /// </summary>
    public interface IBelmeTroParticipantRepository : IRepository<BelmeTroParticipant>
    {
        Entities.BelmeTroParticipant ByIdWithNoLock(int id);
    }
}
