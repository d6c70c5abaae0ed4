using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentTypeField rows; the data layer's DocumentTypeFieldRepository implements it.
    /// </summary>
    public interface IDocumentTypeFieldRepository : IRepository<DocumentTypeField>
    {
        DocumentTypeField ByIdWithNoLock(int id);
    }
}
