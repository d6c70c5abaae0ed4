using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of ScheduleHistory rows; the data layer's ScheduleHistoryRepository implements it.
    /// </summary>
    public interface IScheduleHistoryRepository : IRepository<ScheduleHistory>
    {
        ScheduleHistory ByIdWithNoLock(int id);
    }
}
