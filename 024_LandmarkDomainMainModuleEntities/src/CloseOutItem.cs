/*
 * Holds a closeout row's ID and nullable cashier, date, sequence and reconciliation fields, where
 * null marks an absent value.
 */
namespace Landmark.Domain.MainModule.Entities
{
    using System;

    public class CloseOutItem
    {
        public long Id { get; set; }
        public long? CashierUserId { get; set; }
        public DateTime? CloseoutDate { get; set; }
        public int? CloseoutSequence { get; set; }
        public bool? CashierReconciled { get; set; }
        public bool? SupervisorReconciled { get; set; }
    }
}
