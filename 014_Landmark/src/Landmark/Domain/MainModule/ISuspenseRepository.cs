using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Suspense rows; the data layer's SuspenseRepository implements it.
    /// </summary>
    public interface ISuspenseRepository : IRepository<Suspense>
    {
        Suspense ByIdWithNoLock( int id );
    }
}
