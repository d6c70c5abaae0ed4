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
    /// Repository of TaxDistrictMillage rows; the data layer's TaxDistrictMillageRepository implements it.
    /// </summary>
    public interface ITaxDistrictMillageRepository : IRepository<TaxDistrictMillage>
    {
        TaxDistrictMillage ByIdWithNoLock( int id );
    }
}
