using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of ReceiptPaymentImage rows; the data layer's ReceiptPaymentImageRepository implements it.
    /// </summary>
    public interface IReceiptPaymentImageRepository : IRepository<ReceiptPaymentImage>
    {
        ReceiptPaymentImage ByIdWithNoLock(int id);
    }
}
