using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of UserPreference rows; the data layer's UserPreferenceRepository implements it.
    /// </summary>
    public interface IUserPreferenceRepository : IRepository<UserPreference>
    {
        UserPreference ByIdWithNoLock(int id);
    }
}
