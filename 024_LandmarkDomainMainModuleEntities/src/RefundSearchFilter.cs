/*
 * Holds refund search criteria as plain settable properties with no logic of its own; dates come
 * in Start/End pairs, and most value-type properties are nullable so they can stay unset.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class RefundSearchFilter
    {
        public string CheckName { get; set; }
        public DateTime? CreateDateStart { get; set; }
        public DateTime? CreateDateEnd { get; set; }
        public DateTime? ExportDateStart { get; set; }
        public DateTime? ExportDateEnd { get; set; }
        public DateTime? VoidDateStart { get; set; }
        public DateTime? VoidDateEnd { get; set; }
        public decimal? CheckAmount { get; set; }
        public long? CheckNumber { get; set; }
        public long? ReceiptNumber { get; set; }
        public string BatchNumber { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string ClerkFileNumber { get; set; }
        public long? OrderId { get; set; }
        public long? DocumentId { get; set; }
        /// <summary>
        /// Unlike the nullable criteria, this cannot be unset: a filter that never assigns it
        /// carries the enum's default value.
        /// </summary>
        public ApproveType ApproveType { get; set; }
        public string CheckType { get; set; }
        /// <summary>
        /// Not nullable, so it reads as 0 when never assigned.
        /// </summary>
        public long CheckRequestId { get; set; }
    }
}
