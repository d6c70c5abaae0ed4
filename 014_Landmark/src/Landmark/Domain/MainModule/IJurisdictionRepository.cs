using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Jurisdiction rows; the data layer's JurisdictionRepository implements it.
    /// </summary>
    public interface IJurisdictionRepository : IRepository<Jurisdiction>
    {
        Jurisdiction ByIdWithNoLock(int id);
    }
}
