using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of AlphaPageDirectory rows; the data layer's AlphaPageDirectoryRepository implements it.
    /// </summary>
    public interface IAlphaPageDirectoryRepository : IRepository<AlphaPageDirectory>
    {
        AlphaPageDirectory ByIdWithNoLock(int id);
    }
}
