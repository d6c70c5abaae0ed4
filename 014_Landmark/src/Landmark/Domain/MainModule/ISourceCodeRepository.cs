using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of SourceCode rows; the data layer's SourceCodeRepository implements it.
    /// </summary>
    public interface ISourceCodeRepository : IRepository<SourceCode>
    {
        SourceCode ByIdWithNoLock(int id);
    }
}
