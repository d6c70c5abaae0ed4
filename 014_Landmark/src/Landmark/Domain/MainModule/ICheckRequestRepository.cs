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
    /// Repository of CheckRequest rows; the data layer's CheckRequestRepository implements it.
    /// </summary>
    public interface ICheckRequestRepository : IRepository<CheckRequest>
    {
        CheckRequest ByIdWithNoLock(int id);
    }
}
