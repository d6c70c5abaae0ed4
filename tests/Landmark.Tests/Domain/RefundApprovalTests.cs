using System.Collections.Generic;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Domain
{
    public class RefundApprovalTests
    {
        [Fact]
        public void Approve_WalksTheLevelsTheAmountNeeds_ThenApprovesTheRefund()
        {
            var levels = new List<RefundApprovalLevel>
            {
                new RefundApprovalLevel { Id = 1, CheckType = "Refund", ApprovalRank = 1, MaxAmount = 100m },
                new RefundApprovalLevel { Id = 2, CheckType = "Refund", ApprovalRank = 2, MaxAmount = 1000m },
                new RefundApprovalLevel { Id = 3, CheckType = "Refund", ApprovalRank = 3, MaxAmount = 10000m },
            };
            var refund = new Refund { CheckType = "Refund", RefundAmount = 500m };

            refund.ProcessApprove(levels, "ok");
            Assert.False(refund.IsApproved);
            Assert.Equal(2, refund.NextApprovalLevel(levels).Id);
            Assert.Equal("Pending (1 of 2 approvals)", refund.StatusStringWithApprovals(levels));

            refund.ProcessApprove(levels, "ok");
            Assert.True(refund.IsApproved);
            Assert.Null(refund.NextApprovalLevel(levels));
            Assert.Equal(eRefundStatus.APPROVED, refund.Status);
        }

        [Fact]
        public void Deny_AfterEveryLevelApproved_StandsAtTheLastLevel_AndReapprovalClearsIt()
        {
            var levels = new List<RefundApprovalLevel> { new RefundApprovalLevel { Id = 7, CheckType = "Refund", ApprovalRank = 1, MaxAmount = 100m } };
            var refund = new Refund { CheckType = "Refund", RefundAmount = 50m };
            refund.ProcessApprove(levels, "ok");

            refund.ProcessDeny(levels, "no");
            Assert.True(refund.IsDenied);
            Assert.False(refund.IsApproved);
            Assert.Equal(7, refund.CurrentApprovalLevel(levels).Id);

            refund.ProcessApprove(levels, "yes after all");
            Assert.False(refund.IsDenied);
            Assert.True(refund.IsApproved);
        }
    }
}
