using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of QueryParameter rows; the data layer's QueryParameterRepository implements it.
    /// </summary>
    public interface IQueryParameterRepository : IRepository<QueryParameter>
    {
        QueryParameter ByIdWithNoLock(int id);
    }
}
