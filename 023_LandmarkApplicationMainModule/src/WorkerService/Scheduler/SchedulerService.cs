using System.Collections.Generic;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Application.MainModule.WorkerService.Scheduler
{
    /// <summary>
    /// Hands the scheduler its schedule items from the schedule repository.
    /// </summary>
    public class SchedulerService : ISchedulerService
    {
        private readonly IScheduleRepository _scheduleRepository;

        public SchedulerService(IScheduleRepository scheduleRepository)
        {
            _scheduleRepository = scheduleRepository;
        }

        public void InitConnection(LandmarkConnection connection)
        {
            _scheduleRepository.InitConnection(connection);
        }

        public List<Schedule> GetScheduleItemsForScheduler()
        {
            return _scheduleRepository.GetScheduleItemsForScheduler();
        }

        public Schedule GetScheduleItemForScheduler(long scheduleId)
        {
            return _scheduleRepository.GetScheduleItemForScheduler(scheduleId);
        }
    }
}
