using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of PrintHistory rows; the data layer's PrintHistoryRepository implements it.
    /// </summary>
    public interface IPrintHistoryRepository : IRepository<PrintHistory>
    {
        PrintHistory ByIdWithNoLock(int id);
    }
}
