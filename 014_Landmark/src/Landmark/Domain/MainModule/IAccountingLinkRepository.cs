using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of AccountingLink rows; the data layer's AccountingLinkRepository implements it.
    /// </summary>
    public interface IAccountingLinkRepository : IRepository<AccountingLink>
    {
        AccountingLink ByIdWithNoLock(int id);
    }
}
