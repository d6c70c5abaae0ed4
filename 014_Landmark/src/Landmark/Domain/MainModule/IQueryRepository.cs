using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Query rows; the data layer's QueryRepository implements it.
    /// </summary>
    public interface IQueryRepository : IRepository<Query>
    {
        Query ByIdWithNoLock(int id);
    }
}
