using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of ParcelJurisdiction rows; the data layer's ParcelJurisdictionRepository implements it.
    /// </summary>
    public interface IParcelJurisdictionRepository : IRepository<ParcelJurisdiction>
    {
        ParcelJurisdiction ByIdWithNoLock(int id);
    }
}
