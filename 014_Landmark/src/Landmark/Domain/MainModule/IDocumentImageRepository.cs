using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentImage rows; the data layer's DocumentImageRepository implements it.
    /// </summary>
    public interface IDocumentImageRepository : IRepository<DocumentImage>
    {
        DocumentImage ByIdWithNoLock(int id);
    }
}
