using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of JurisdictionRate rows; the data layer's JurisdictionRateRepository implements it.
    /// </summary>
    public interface IJurisdictionRateRepository : IRepository<JurisdictionRate>
    {
        JurisdictionRate ByIdWithNoLock(int id);
    }
}
