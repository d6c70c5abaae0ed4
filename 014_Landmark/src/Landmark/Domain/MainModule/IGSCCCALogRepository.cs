using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of GSCCCALog rows; the data layer's GSCCCALogRepository implements it.
    /// </summary>
    public interface IGSCCCALogRepository : IRepository<GSCCCALog>
    {
        GSCCCALog ByIdWithNoLock(int id);
    }
}
