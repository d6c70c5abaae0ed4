/*
 * Refund states coded 0 to 6; Paid, given no value, follows as 7.
 */
namespace Landmark.Domain.MainModule.Entities
{

    public enum eRefundStatus
    {
        PENDING = 0,
        APPROVED = 1,
        DENIED = 2,
        COMBINED = 3,
        VOID = 4,
        PENDINGCHECK = 5,
        PRINTED = 6,
        Paid,
    }
}
