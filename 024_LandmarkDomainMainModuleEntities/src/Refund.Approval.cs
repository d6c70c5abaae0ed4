using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// A refund (or check-request check) in the approval queue: its queue kind from the check
    /// type, its approvals by level, automatic approve/deny, void and unvoid, and the accounting
    /// links the accounting system sent back for its check.
    /// </summary>
    public partial class Refund
    {
        public const string ApprovedStatus = "Approved";
        public const string DeniedStatus = "Denied";
        public const string AutoApprovedComment = "Auto Approved";
        public const string AutoDeniedComment = "Auto Denied";

        private ObservableCollection<AccountingLink> _accountingLinks;

        public ObservableCollection<AccountingLink> AccountingLinks
        {
            get { return _accountingLinks ?? (_accountingLinks = new ObservableCollection<AccountingLink>()); }
            set { _accountingLinks = value; }
        }

        /// <summary>The approval queue of a check type (an order type name); refunds by default.</summary>
        public static ApprovalQueueType GetQueueType(string checkType)
        {
            ApprovalQueueType type;
            return Enum.TryParse(checkType.NullSafeTrim(), true, out type) ? type : ApprovalQueueType.Refund;
        }

        public ApprovalQueueType ApprovalQueueCheckType
        {
            get { return GetQueueType(CheckType); }
        }

        /// <summary>Made for a check request rather than a refund of a receipt.</summary>
        public bool IsCheckRequestType
        {
            get { return CheckRequestId.GetValueOrDefault() > 0; }
        }

        public bool IsVoid
        {
            get { return VoidDate.HasValue; }
        }

        public bool HasAtLeastOneApproval
        {
            get { return RefundApprovals.Any(a => a.Status == ApprovedStatus); }
        }

        public bool IsAutoApproved
        {
            get { return Approved.GetValueOrDefault() && RefundApprovals.Any(a => a.Status == ApprovedStatus && a.Comment == AutoApprovedComment); }
        }

        /// <summary>Approved, not denied or void, and past its valid date unless that is bypassed.</summary>
        public bool IsApprovedAndValid
        {
            get
            {
                return Approved.GetValueOrDefault() && !Denied.GetValueOrDefault() && !IsVoid
                    && (ByPassValidDate.GetValueOrDefault() || ValidDate.GetValueOrDefault() <= DateTime.Now);
            }
        }

        /// <summary>
        /// The levels that must approve this refund: the levels of its check type by rank, up to
        /// the first whose maximum amount covers the refund.
        /// </summary>
        public List<RefundApprovalLevel> LevelsNeeded(IEnumerable<RefundApprovalLevel> levels)
        {
            var needed = new List<RefundApprovalLevel>();
            foreach (var level in levels.Where(l => l.CheckType.NullSafeTrimToLower() == CheckType.NullSafeTrimToLower()).OrderBy(l => l.ApprovalRank.GetValueOrDefault()))
            {
                needed.Add(level);
                if (level.MaxAmount.GetValueOrDefault() >= RefundAmount.GetValueOrDefault())
                    break;
            }
            return needed;
        }

        /// <summary>Approves (by every level needed) or denies the refund when the amount rules say so.</summary>
        public void ProcessAuto(IEnumerable<RefundApprovalLevel> levels, bool autoDeny, bool autoApprove)
        {
            if (!autoDeny && !autoApprove)
                return;
            var now = DateTime.Now;
            foreach (var level in LevelsNeeded(levels))
            {
                RefundApprovals.Add(new RefundApproval
                {
                    RefundApprovalLevelId = level.Id,
                    Status = autoDeny ? DeniedStatus : ApprovedStatus,
                    Comment = autoDeny ? AutoDeniedComment : AutoApprovedComment,
                    CreateDate = now
                });
                if (autoDeny)
                    break;
            }
            if (autoDeny)
            {
                Denied = true;
                DeniedDate = now;
            }
            else
            {
                Approved = true;
                ApprovedDate = now;
            }
        }

        public void ProcessVoid(IEnumerable<RefundApprovalLevel> levels, DateTime voidDate, long userId)
        {
            VoidDate = voidDate;
            VoidByUserId = userId;
        }

        public void ProcessUnVoid(IEnumerable<RefundApprovalLevel> levels)
        {
            VoidDate = null;
            VoidByUserId = null;
        }
    }
}
