using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of ReceiptGL rows; the data layer's ReceiptGLRepository implements it.
    /// </summary>
    public interface IReceiptGLRepository : IRepository<ReceiptGL>
    {
        ReceiptGL ByIdWithNoLock(int id);
    }
}
