using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of LogInfo rows; the data layer's LogInfoRepository implements it.
    /// </summary>
    public interface ILogInfoRepository : IRepository<LogInfo>
    {
        LogInfo ByIdWithNoLock(int id);
    }
}
