using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of RefundApproval rows; the data layer's RefundApprovalRepository implements it.
    /// </summary>
    public interface IRefundApprovalRepository : IRepository<RefundApproval>
    {
        RefundApproval ByIdWithNoLock(int id);
    }
}
