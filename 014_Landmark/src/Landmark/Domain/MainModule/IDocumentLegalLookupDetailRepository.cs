using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentLegalLookupDetail rows; the data layer's DocumentLegalLookupDetailRepository implements it.
    /// </summary>
    public interface IDocumentLegalLookupDetailRepository : IRepository<DocumentLegalLookupDetail>
    {
        DocumentLegalLookupDetail ByIdWithNoLock(int id);
    }
}
