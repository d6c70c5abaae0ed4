/*
 * Defines the filter for listing kiosk orders and one row of that list. The row works out a
 * display workstation and a single status text from its lock, session, posting, suspense and
 * source fields.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class KioskOrderFilter
    {
        /// <summary>
        /// By default the filter shows only kiosk orders, hides posted and suspended ones, and
        /// starts at the current local date and time of day.
        /// </summary>
        public KioskOrderFilter()
        {
            ShowKioskOrdersOnly = true;
            ShowPostedOrders = false;
            ShowSuspendedOrders = false;
            FromCreateDate = DateTime.Now;
        }
        public bool ShowKioskOrdersOnly { get; set; }
        public bool ShowPostedOrders { get; set; }
        public bool ShowSuspendedOrders { get; set; }
        public DateTime? FromCreateDate { get; set; }
    }

    public class KioskOrderResult
    {
        public long Position { get; set; }
        public long OrderId { get; set; }
        public string TransactionName { get; set; }
        public string TransactionPhone { get; set; }
        public int DocumentCount { get; set; }
        public DateTime CreateDate { get; set; }
        public string OpenedByUser { get; set; }
        public int LockByUserId { get; set; }
        public DateTime? LockDate { get; set; }
        public string LockWorkstation { get; set; }
        public string WorkstationMapping { get; set; }

        /// <summary>
        /// Uses the mapped workstation name and falls back to the raw lock workstation when no
        /// mapping is set.
        /// </summary>
        public string FriendlyWorkstation
        {
            get
            {
                return StringExtensions.IsEmpty(WorkstationMapping) ? LockWorkstation : WorkstationMapping;
            }
        }

        /// <summary>
        /// These are private, and in the shown code only MainStatus reads them.
        /// </summary>
        private string PostedStatus { get; set; }
        private string SuspenseStatus { get; set; }
        private string OrderSource { get; set; }

        /// <summary>
        /// Picks one status in priority order: posted, then suspended (both trimmed), then in
        /// progress when a user has the order open, then drop off when the source holds "dropoff"
        /// or "drop off" in any case, and otherwise "Customer Waiting". For example, an open order
        /// whose source is "Drop Off" shows "In Progress - " plus the workstation.
        /// </summary>
        public string MainStatus
        {
            get
            {
                string statusSession = "";                
                string statusDropOff = "";
                if (StringExtensions.NullSafeTrimToLower(OrderSource).Contains("dropoff") || StringExtensions.NullSafeTrimToLower(OrderSource).Contains("drop off"))
                    statusDropOff = "Drop Off";
                if (!StringExtensions.IsEmpty(OpenedByUser))
                    statusSession += "In Progress - " + this.FriendlyWorkstation;                
                if (!StringExtensions.IsEmpty(this.PostedStatus))
                    return StringExtensions.NullSafeTrim(this.PostedStatus);
                if (!StringExtensions.IsEmpty(this.SuspenseStatus))
                    return StringExtensions.NullSafeTrim(this.SuspenseStatus);
                if (!StringExtensions.IsEmpty(statusSession))
                    return statusSession;
                if (!StringExtensions.IsEmpty(statusDropOff))
                    return statusDropOff;
                return "Customer Waiting";
            }
        }
    }
}
