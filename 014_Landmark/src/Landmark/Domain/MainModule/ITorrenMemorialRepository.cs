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
    /// Repository of TorrenMemorial rows; the data layer's TorrenMemorialRepository implements it.
    /// </summary>
    public interface ITorrenMemorialRepository : IRepository<TorrenMemorial>
    {
        TorrenMemorial ByIdWithNoLock( int id );
    }
}
