using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of ReceiptOrder rows; the data layer's ReceiptOrderRepository implements it.
    /// </summary>
    public interface IReceiptOrderRepository : IRepository<ReceiptOrder>
    {
        ReceiptOrder ByIdWithNoLock(int id);
    }
}
