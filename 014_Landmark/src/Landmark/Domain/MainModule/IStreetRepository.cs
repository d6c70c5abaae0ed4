using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Street rows; the data layer's StreetRepository implements it.
    /// </summary>
    public interface IStreetRepository : IRepository<Street>
    {
        Street ByIdWithNoLock(int id);
    }
}
