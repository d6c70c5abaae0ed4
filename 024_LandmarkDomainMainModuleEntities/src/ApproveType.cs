/*
 * Approval filter and status values, with All as 0 and Voided as 4.
 */
namespace Landmark.Domain.MainModule.Entities
{
    public enum ApproveType
    {

        All,

        Pending,

        Approved,

        Denied,

        Voided,
    }
}
