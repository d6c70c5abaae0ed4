using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of TaxDistrict rows; the data layer's TaxDistrictRepository implements it.
    /// </summary>
    public interface ITaxDistrictRepository : IRepository<TaxDistrict>
    {
        TaxDistrict ByIdWithNoLock( int id );
    }
}
