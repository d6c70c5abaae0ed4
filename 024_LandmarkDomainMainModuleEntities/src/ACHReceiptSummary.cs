/*
 * Collects receipts for one agent and keeps a running total of their held payments.
 */
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class ACHReceiptSummary
    {
        public ACHReceiptSummary()
        {
            Receipts = new List<Entities.Receipt>();
        }

        public long AgentId { get; set; }
        public string AgentName { get; set; }
        public decimal TotalPaymentsHeld { get; set; }

        public List<Entities.Receipt> Receipts { get; set; }

        /// <summary>
        /// The total is only updated here, so receipts added straight to Receipts are not counted
        /// in TotalPaymentsHeld.
        /// </summary>
        public void UpdateTotal(Receipt receipt)
        {
            Receipts.Add(receipt);
            TotalPaymentsHeld += receipt.TotalHeldPayments();
        }
    }
}
