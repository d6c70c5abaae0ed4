using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentName rows; the data layer's DocumentNameRepository implements it.
    /// </summary>
    public interface IDocumentNameRepository : IRepository<DocumentName>
    {
        DocumentName ByIdWithNoLock(int id);
    }
}
