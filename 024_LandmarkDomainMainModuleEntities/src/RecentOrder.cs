/*
 * Models a recent order whose state flags come from Status compared through NullSafeTrimToLower,
 * with OrderStatus used only for Revised; OrderType picks a label from the agent, then the
 * contact, then a fallback.
 */
using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Domain.MainModule.Entities
{
    public class RecentOrder
    {
        public long OrderId { get; set; }
        public long? AgentId { get; set; }
        public string AgentName { get; set; }

        public string ContactName { get; set; }

        public override string ToString()
        {
            return OrderId.ToString();
        }

        public string Status { get; set; }
        public string OrderStatus { get; set; }

        public bool Posted
        {
            get { return Status.NullSafeTrimToLower() == "posted"; }
        }
        public bool Revised
        {
            get
            {
                if (Status.NullSafeTrimToLower() == "revised") return true;
                // A pending order whose OrderStatus, trimmed but not lower-cased, is exactly
                // "posted" also counts as revised.
                return (Status.NullSafeTrimToLower() == "pending" && OrderStatus.NullSafeTrim() == "posted" && !Posted && !Voided);
            }
        }

        public bool Voided
        {
            get { return Status.NullSafeTrimToLower() == "voided"; }
        }

        public bool Pending
        {
            // Whatever is not posted, revised or voided counts as pending, including unrecognized
            // Status values.
            get { return !Posted && !Revised && !Voided; }
        }

        public string OrderDisplay
        {
            get { return "Transaction # " + OrderId.ToString(); }
            set { }
        }

        public static bool ChronicleMode { get; set; }

        public string OrderType
        {
            get
            {
                if (AgentName != null && AgentName.Trim().Length > 0) return AgentName;
                if (ContactName != null && ContactName.Trim().Length > 0) return ContactName;
                // With both names blank, the static ChronicleMode, shared by all instances, yields
                // an empty label instead of the fallback.
                if (ChronicleMode) return "";
                return "No Agent Specified";
            }
            set { }
        }
    }
}
