using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of RedactionRequest rows; the data layer's RedactionRequestRepository implements it.
    /// </summary>
    public interface IRedactionRequestRepository : IRepository<RedactionRequest>
    {
        RedactionRequest ByIdWithNoLock(int id);
    }
}
