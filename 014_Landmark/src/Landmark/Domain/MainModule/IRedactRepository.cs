using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Redact rows; the data layer's RedactRepository implements it.
    /// </summary>
    public interface IRedactRepository : IRepository<Redact>
    {
        Redact ByIdWithNoLock(int id);
    }
}
