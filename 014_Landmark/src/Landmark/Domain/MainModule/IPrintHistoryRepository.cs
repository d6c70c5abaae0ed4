using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of PrintHistory rows; the data layer's PrintHistoryRepository implements it.
    /// </summary>
    public interface IPrintHistoryRepository : IRepository<PrintHistory>
    {
        PrintHistory ByIdWithNoLock(int id);
    }
}
