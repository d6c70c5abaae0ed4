using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentLegalGA rows; the data layer's DocumentLegalGARepository implements it.
    /// </summary>
    public interface IDocumentLegalGARepository : IRepository<DocumentLegalGA>
    {
        DocumentLegalGA ByIdWithNoLock(int id);
    }
}
