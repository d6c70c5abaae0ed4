using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Domain.MainModule
{
    /// <summary>
    /// Repository of RefundApprovalLevel rows; the data layer's RefundApprovalLevelRepository implements it.
    /// </summary>
    public interface IRefundApprovalLevelRepository : IRepository<RefundApprovalLevel>
    {
        RefundApprovalLevel ByIdWithNoLock(int id);
    }
}
