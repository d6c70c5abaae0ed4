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
    /// Repository of Closeout rows; the data layer's CloseoutRepository implements it.
    /// </summary>
    public interface ICloseoutRepository : IRepository<Closeout>
    {
        Closeout ByIdWithNoLock(int id);
    }
}
