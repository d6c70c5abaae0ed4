using FENRIZA.Domain.Core;
using FENRIZA.Domain.Core.Entities;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of FeeDisbursement rows; the data layer's FeeDisbursementRepository implements it.
    /// </summary>
    public interface IFeeDisbursementRepository : IRepository<FeeDisbursement>
    {
        FeeDisbursement ByIdWithNoLock(Int32 id);
    }
}
