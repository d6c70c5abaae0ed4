using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of RoleRight rows; the data layer's RoleRightRepository implements it.
    /// </summary>
    public interface IRoleRightRepository : IRepository<RoleRight>
    {
        RoleRight ByIdWithNoLock(int id);
    }
}
