using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentLegalLookupNote rows; the data layer's DocumentLegalLookupNoteRepository implements it.
    /// </summary>
    public interface IDocumentLegalLookupNoteRepository : IRepository<DocumentLegalLookupNote>
    {
        DocumentLegalLookupNote ByIdWithNoLock(int id);
    }
}
