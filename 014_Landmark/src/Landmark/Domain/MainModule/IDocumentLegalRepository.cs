using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentLegal rows; the data layer's DocumentLegalRepository implements it.
    /// </summary>
    public interface IDocumentLegalRepository : IRepository<DocumentLegal>
    {
        DocumentLegal ByIdWithNoLock(int id);
    }
}
