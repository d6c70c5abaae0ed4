using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of RedactionRequestDocument rows; the data layer's RedactionRequestDocumentRepository implements it.
    /// </summary>
    public interface IRedactionRequestDocumentRepository : IRepository<RedactionRequestDocument>
    {
        RedactionRequestDocument ByIdWithNoLock(int id);
    }
}
