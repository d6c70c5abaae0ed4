using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of CashDrop rows; the data layer's CashDropRepository implements it.
    /// </summary>
    public interface ICashDropRepository : IRepository<CashDrop>
    {
        CashDrop ByIdWithNoLock(int id);
    }
}
