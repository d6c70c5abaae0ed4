using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of TorrenMemorial rows; the data layer's TorrenMemorialRepository implements it.
    /// </summary>
    public interface ITorrenMemorialRepository : IRepository<TorrenMemorial>
    {
        TorrenMemorial ByIdWithNoLock( int id );
    }
}
