using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentLegalLookup rows; the data layer's DocumentLegalLookupRepository implements it.
    /// </summary>
    public interface IDocumentLegalLookupRepository : IRepository<DocumentLegalLookup>
    {
        DocumentLegalLookup ByIdWithNoLock(int id);
    }
}
