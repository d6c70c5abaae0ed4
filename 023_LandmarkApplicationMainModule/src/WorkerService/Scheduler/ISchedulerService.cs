/*
 * Reads schedules for the scheduler, either as a list or as a single item chosen by its long id.
 */
using Landmark.Domain.MainModule.Entities;
using System.Collections.Generic;

namespace Landmark.Application.MainModule.WorkerService.Scheduler
{
    public interface ISchedulerService : IInitLandmarkConnection
    {
        List<Schedule> GetScheduleItemsForScheduler();
        Schedule GetScheduleItemForScheduler(long scheduleId);
    }
}
