using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Closeout rows; the data layer's CloseoutRepository implements it.
    /// </summary>
    public interface ICloseoutRepository : IRepository<Closeout>
    {
        Closeout ById(int id);
        Closeout ByIdWithNoLock(int id);
    }
}
