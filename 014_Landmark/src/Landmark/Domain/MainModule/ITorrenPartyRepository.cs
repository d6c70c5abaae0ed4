using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of TorrenParty rows; the data layer's TorrenPartyRepository implements it.
    /// </summary>
    public interface ITorrenPartyRepository : IRepository<TorrenParty>
    {
        TorrenParty ByIdWithNoLock(int id);
    }
}
