using System;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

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
