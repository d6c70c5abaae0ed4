using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentGroup rows; the data layer's DocumentGroupRepository implements it.
    /// </summary>
    public interface IDocumentGroupRepository : IRepository<DocumentGroup>
    {
        DocumentGroup ByIdWithNoLock(int id);
    }
}
