using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of TaxDistrictMillage rows; the data layer's TaxDistrictMillageRepository implements it.
    /// </summary>
    public interface ITaxDistrictMillageRepository : IRepository<TaxDistrictMillage>
    {
        TaxDistrictMillage ByIdWithNoLock( int id );
    }
}
