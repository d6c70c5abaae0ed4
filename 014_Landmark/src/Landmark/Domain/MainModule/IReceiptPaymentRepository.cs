using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of ReceiptPayment rows; the data layer's ReceiptPaymentRepository implements it.
    /// </summary>
    public interface IReceiptPaymentRepository : IRepository<ReceiptPayment>
    {
        ReceiptPayment ByIdWithNoLock(int id);
    }
}
