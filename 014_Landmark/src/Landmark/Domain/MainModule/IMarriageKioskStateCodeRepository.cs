using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of MarriageKioskStateCode rows; the data layer's MarriageKioskStateCodeRepository implements it.
    /// </summary>
    public interface IMarriageKioskStateCodeRepository : IRepository<MarriageKioskStateCode>
    {
        MarriageKioskStateCode ByIdWithNoLock(int id);
    }
}
