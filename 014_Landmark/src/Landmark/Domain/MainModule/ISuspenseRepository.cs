using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Suspense rows; the data layer's SuspenseRepository implements it.
    /// </summary>
    public interface ISuspenseRepository : IRepository<Suspense>
    {
        Suspense ByIdWithNoLock( int id );
    }
}
