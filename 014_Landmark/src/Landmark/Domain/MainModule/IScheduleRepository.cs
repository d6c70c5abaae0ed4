/*
 * Schedule repository contract that adds lookups of schedule items for the scheduler, all or by
 * id, and for document info.
 */
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using FENRIZA.Domain.Core;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule
{
  public interface IScheduleRepository : IRepository<Schedule>
  {
    List<Schedule> GetScheduleItemsForScheduler();
    Schedule GetScheduleItemForScheduler(long scheduleId);
    List<Schedule> GetScheduleItemsForDocInfo();
  }
}
