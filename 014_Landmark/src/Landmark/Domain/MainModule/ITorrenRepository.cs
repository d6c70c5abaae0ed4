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
    /// Repository of Torren rows; the data layer's TorrenRepository implements it.
    /// </summary>
    public interface ITorrenRepository : IRepository<Torren>
    {
        Torren ByIdWithNoLock(int id);
    }
}
