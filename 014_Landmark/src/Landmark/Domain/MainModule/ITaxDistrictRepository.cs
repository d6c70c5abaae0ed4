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
    /// Repository of TaxDistrict rows; the data layer's TaxDistrictRepository implements it.
    /// </summary>
    public interface ITaxDistrictRepository : IRepository<TaxDistrict>
    {
        TaxDistrict ByIdWithNoLock( int id );
    }
}
