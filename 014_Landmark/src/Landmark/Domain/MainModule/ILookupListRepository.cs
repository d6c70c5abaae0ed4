using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of LookupList rows; the data layer's LookupListRepository implements it.
    /// </summary>
    public interface ILookupListRepository : IRepository<LookupList>
    {
        LookupList ById(int id);
        LookupList ByIdWithNoLock(int id);
    }
}
