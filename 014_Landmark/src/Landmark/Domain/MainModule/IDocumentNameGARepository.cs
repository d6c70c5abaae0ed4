using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of DocumentNameGA rows; the data layer's DocumentNameGARepository implements it.
    /// </summary>
    public interface IDocumentNameGARepository : IRepository<DocumentNameGA>
    {
        DocumentNameGA ByIdWithNoLock(int id);
    }
}
