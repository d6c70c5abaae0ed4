using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of LoginHistory rows; the data layer's LoginHistoryRepository implements it.
    /// </summary>
    public interface ILoginHistoryRepository : IRepository<LoginHistory>
    {
        LoginHistory ByIdWithNoLock(int id);
    }
}
