using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of LookupList rows; the data layer's LookupListRepository implements it.
    /// </summary>
    public interface ILookupListRepository : IRepository<LookupList>
    {
        LookupList ByIdWithNoLock(int id);
    }
}
