/*
 * Bundles the inputs of one ACH request: the agent, hold type, date range, process, receipt
 * summary and comment.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class ACHRequest
    {
        public long AgentId { get; set; }
        public ACHHoldType ACHHold { get; set; }

        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public ACHProcess ACHProcess;

        public ACHReceiptSummary Summary { get; set; }

        public string Comment { get; set; }
    }
}
