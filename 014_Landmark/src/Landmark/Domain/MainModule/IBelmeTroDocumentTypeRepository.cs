using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of BelmeTroDocumentType rows; the data layer's BelmeTroDocumentTypeRepository implements it.
    /// </summary>
    public interface IBelmeTroDocumentTypeRepository : IRepository<BelmeTroDocumentType>
    {
        BelmeTroDocumentType ById(int id);
        BelmeTroDocumentType ByIdWithNoLock(int id);
    }
}
