using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of ProjectAccount rows; the data layer's ProjectAccountRepository implements it.
    /// </summary>
    public interface IProjectAccountRepository : IRepository<ProjectAccount>
    {
        ProjectAccount ByIdWithNoLock(int id);
    }
}
