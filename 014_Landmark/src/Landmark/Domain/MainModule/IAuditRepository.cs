using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Audit rows; the data layer's AuditRepository implements it.
    /// </summary>
    public interface IAuditRepository : IRepository<Audit>
    {
        Audit ByIdWithNoLock(int id);
    }
}
