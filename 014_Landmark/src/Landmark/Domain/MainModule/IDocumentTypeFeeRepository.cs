using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentTypeFee rows; the data layer's DocumentTypeFeeRepository implements it.
    /// </summary>
    public interface IDocumentTypeFeeRepository : IRepository<DocumentTypeFee>
    {
        DocumentTypeFee ByIdWithNoLock(int id);
    }
}
