using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentReference rows; the data layer's DocumentReferenceRepository implements it.
    /// </summary>
    public interface IDocumentReferenceRepository : IRepository<DocumentReference>
    {
        DocumentReference ByIdWithNoLock(int id);
    }
}
