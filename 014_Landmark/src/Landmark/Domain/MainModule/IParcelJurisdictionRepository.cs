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
    /// Repository of ParcelJurisdiction rows; the data layer's ParcelJurisdictionRepository implements it.
    /// </summary>
    public interface IParcelJurisdictionRepository : IRepository<ParcelJurisdiction>
    {
        ParcelJurisdiction ByIdWithNoLock(int id);
    }
}
