using System;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of Fee rows; the data layer's FeeRepository implements it.
    /// </summary>
    public interface IFeeRepository : IRepository<Fee>
    {
        Fee ByIdWithNoLock(Int32 id);
    }
}
