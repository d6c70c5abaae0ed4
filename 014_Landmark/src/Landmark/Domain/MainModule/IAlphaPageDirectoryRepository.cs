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
    /// Repository of AlphaPageDirectory rows; the data layer's AlphaPageDirectoryRepository implements it.
    /// </summary>
    public interface IAlphaPageDirectoryRepository : IRepository<AlphaPageDirectory>
    {
        AlphaPageDirectory ByIdWithNoLock(int id);
    }
}
