/*
 * Builds per-agent receipt summaries lazily, on the first read of ACHSummaries. Receipts are
 * sorted by ReceiptName, then by CashierDate with missing dates first. Each receipt goes through
 * UpdateTotal into the first summary that matches its agent, and a new summary is appended when
 * none does. Receipts must be set before that first read, and later changes to it are not
 * reflected.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    public class ACHResponse
    {
        public List<Entities.Receipt> Receipts { get; set; }

        ObservableCollection<ACHReceiptSummary> _aCHSummaries;

        public ObservableCollection<ACHReceiptSummary> ACHSummaries
        {
            get
            {
                if (_aCHSummaries == null)
                {
                    // Assigned before PopulateSummary because its lookup reads ACHSummaries again
                    // and must get this collection rather than start a second fill.
                    _aCHSummaries = new ObservableCollection<ACHReceiptSummary>();
                    PopulateSummary();
                }

                return _aCHSummaries;
            }
        }

        private void PopulateSummary()
        {
            foreach (Receipt receipt in Receipts.OrderBy(t => t.ReceiptName).ThenBy(t => t.CashierDate ?? DateTime.MinValue))
            {
                ACHReceiptSummary summary = GetSummaryByAgentOnReceipt(receipt);
                summary.UpdateTotal(receipt);
            }
        }

        private ACHReceiptSummary GetSummaryByAgentOnReceipt(Receipt receipt)
        {
            foreach (ACHReceiptSummary summary in ACHSummaries)
            {
                // A positive shared AgentId matches; otherwise trimmed, lower-cased names are
                // compared, so a receipt with no AgentId (taken as 0) joins a summary by name.
                if (summary.AgentId == (receipt.AgentId ?? 0) && summary.AgentId > 0)
                {
                    return summary;
                }
                else if (summary.AgentName.NullSafeTrimToLower() == receipt.ReceiptName.NullSafeTrimToLower())
                {
                    return summary;
                }
            }

            ACHReceiptSummary newSummary = new ACHReceiptSummary()
            {
                AgentId = receipt.AgentId ?? 0,
                AgentName = receipt.ReceiptName
            };

            ACHSummaries.Add(newSummary);
            return newSummary;
        }
    }
}
