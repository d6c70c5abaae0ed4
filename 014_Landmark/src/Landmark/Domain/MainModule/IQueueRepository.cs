/*
 * Queue repository contract that adds a query for all items of one QueueItemType, with a flag for
 * filing-date search.
 */
using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using FENRIZA.Domain.Core;

namespace Landmark.Domain.MainModule
{
  public interface IQueueRepository : IRepository<Queue>
  {
    IEnumerable<Queue> GetAllQueueItems(bool UseFilingDateForSearch, QueueItemType type);
  }
}
