using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Audit rows; the data layer's AuditRepository implements it.
    /// </summary>
    public interface IAuditRepository : IRepository<Audit>
    {
        Audit ByIdWithNoLock(int id);
    }
}
