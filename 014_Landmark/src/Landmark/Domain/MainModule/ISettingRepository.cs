using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Setting rows; the data layer's SettingRepository implements it.
    /// </summary>
    public interface ISettingRepository : IRepository<Setting>
    {
        Setting ByIdWithNoLock(int id);
    }
}
