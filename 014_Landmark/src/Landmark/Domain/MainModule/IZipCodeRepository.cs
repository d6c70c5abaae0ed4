using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of ZipCode rows; the data layer's ZipCodeRepository implements it.
    /// </summary>
    public interface IZipCodeRepository : IRepository<ZipCode>
    {
        ZipCode ByIdWithNoLock(int id);
    }
}
