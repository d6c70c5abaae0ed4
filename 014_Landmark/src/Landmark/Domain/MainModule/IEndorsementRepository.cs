using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Endorsement rows; the data layer's EndorsementRepository implements it.
    /// </summary>
    public interface IEndorsementRepository : IRepository<Endorsement>
    {
        Endorsement ById(int id);
        Endorsement ByIdWithNoLock(int id);
    }
}
