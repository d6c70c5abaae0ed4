using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of JurisdictionRate rows; the data layer's JurisdictionRateRepository implements it.
    /// </summary>
    public interface IJurisdictionRateRepository : IRepository<JurisdictionRate>
    {
        JurisdictionRate ByIdWithNoLock(int id);
    }
}
