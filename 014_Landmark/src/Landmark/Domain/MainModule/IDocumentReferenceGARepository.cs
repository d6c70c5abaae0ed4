using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentReferenceGA rows; the data layer's DocumentReferenceGARepository implements it.
    /// </summary>
    public interface IDocumentReferenceGARepository : IRepository<DocumentReferenceGA>
    {
        DocumentReferenceGA ByIdWithNoLock(int id);
    }
}
