using System;
using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    // What the client's refunds screen (019 ViewModels/Processes/ViewModelRefunds) asks of a refund: its state, the
    // approval level it stands at and the next one needed (see LevelsNeeded), and approving, denying and bypassing the
    // valid date by hand, each recorded as a RefundApproval row with the user's comment.
    public partial class Refund
    {
        public const string ByPassValidDateStatus = "ByPass Valid Date";
        public const string ClearByPassValidDateStatus = "Clear ByPass Valid Date";

        /// <summary>The approval process runs with cut-off days (set by the refunds screen from the settings).</summary>
        public static bool MelvaLiaModel { get; set; }

        public bool IsApproved => Approved.GetValueOrDefault();
        public bool IsDenied => Denied.GetValueOrDefault();
        public bool IsExported => ExportDate.HasValue;
        public bool HasApprovals => HasAtLeastOneApproval;

        /// <summary>Whole days since the refund was made, which the approval queue's cut-off is measured in.</summary>
        public int ApprovalDays => (int)(DateTime.Now.Date - CreateDate.Date).TotalDays;

        /// <summary>The status as the grid shows it (StatusStringWithApprovals, set by the screen).</summary>
        public string StatusString { get; set; }

        public eRefundStatus Status
        {
            get
            {
                if (IsVoid) return eRefundStatus.VOID;
                if (CombineToRefundId.GetValueOrDefault() > 0) return eRefundStatus.COMBINED;
                if (IsExported) return eRefundStatus.Paid;
                if (CheckPrintDate.HasValue) return eRefundStatus.PRINTED;
                if (IsDenied) return eRefundStatus.DENIED;
                if (IsApproved) return eRefundStatus.APPROVED;
                return eRefundStatus.PENDING;
            }
        }

        private IEnumerable<RefundApproval> Decisions => RefundApprovals.Where(a => a.Status == ApprovedStatus || a.Status == DeniedStatus);

        /// <summary>The level of the latest approval or denial, null before any.</summary>
        public RefundApprovalLevel CurrentApprovalLevel(IEnumerable<RefundApprovalLevel> levels)
        {
            var last = Decisions.OrderBy(a => a.CreateDate).ThenBy(a => a.Id).LastOrDefault();
            return last == null ? null : levels.FirstOrDefault(l => l.Id == last.RefundApprovalLevelId);
        }

        /// <summary>The first needed level not yet approved, null when every needed level has approved.</summary>
        public RefundApprovalLevel NextApprovalLevel(IEnumerable<RefundApprovalLevel> levels)
        {
            return LevelsNeeded(levels).FirstOrDefault(l => !RefundApprovals.Any(a => a.Status == ApprovedStatus && a.RefundApprovalLevelId == l.Id));
        }

        /// <summary>"Approved", "Denied", "Void", else "Pending" with the approvals given of those needed.</summary>
        public string StatusStringWithApprovals(IEnumerable<RefundApprovalLevel> levels)
        {
            if (IsVoid) return "Void";
            if (IsDenied) return DeniedStatus;
            if (IsApproved) return ApprovedStatus;
            var needed = LevelsNeeded(levels);
            var given = needed.Count(l => RefundApprovals.Any(a => a.Status == ApprovedStatus && a.RefundApprovalLevelId == l.Id));
            return needed.Count == 0 ? "Pending" : string.Format("Pending ({0} of {1} approvals)", given, needed.Count);
        }

        /// <summary>Approves at the next level (a denied refund at the level that denied it); the last level needed approves the refund.</summary>
        public void ProcessApprove(IEnumerable<RefundApprovalLevel> levels, string comment)
        {
            var level = IsDenied ? CurrentApprovalLevel(levels) : NextApprovalLevel(levels);
            Record(level, ApprovedStatus, comment);
            Denied = false;
            DeniedDate = null;
            if (NextApprovalLevel(levels) == null)
            {
                Approved = true;
                ApprovedDate = DateTime.Now;
            }
        }

        /// <summary>Denies at the next level, or at the current one once every level has approved.</summary>
        public void ProcessDeny(IEnumerable<RefundApprovalLevel> levels, string comment)
        {
            var level = NextApprovalLevel(levels) ?? CurrentApprovalLevel(levels);
            Record(level, DeniedStatus, comment);
            Approved = false;
            ApprovedDate = null;
            Denied = true;
            DeniedDate = DateTime.Now;
        }

        public void SetByPassValidDate(IEnumerable<RefundApprovalLevel> levels, string comment)
        {
            ByPassValidDate = true;
            Record(CurrentApprovalLevel(levels), ByPassValidDateStatus, comment);
        }

        public void ClearByPassValidDate(IEnumerable<RefundApprovalLevel> levels, string comment)
        {
            ByPassValidDate = false;
            Record(CurrentApprovalLevel(levels), ClearByPassValidDateStatus, comment);
        }

        private void Record(RefundApprovalLevel level, string status, string comment)
        {
            RefundApprovals.Add(new RefundApproval { RefundApprovalLevelId = level?.Id, Status = status, Comment = comment, CreateDate = DateTime.Now });
        }
    }
}
