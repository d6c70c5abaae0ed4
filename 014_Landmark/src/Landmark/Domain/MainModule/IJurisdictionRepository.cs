using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Jurisdiction rows; the data layer's JurisdictionRepository implements it.
    /// </summary>
    public interface IJurisdictionRepository : IRepository<Jurisdiction>
    {
        Jurisdiction ByIdWithNoLock(int id);
    }
}
