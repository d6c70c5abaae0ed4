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
    /// Repository of CashDrop rows; the data layer's CashDropRepository implements it.
    /// </summary>
    public interface ICashDropRepository : IRepository<CashDrop>
    {
        CashDrop ByIdWithNoLock(int id);
    }
}
