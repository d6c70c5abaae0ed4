using Landmark.Application.MainModule.RightsManagementService;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Application
{
    public class RightsManagementTests
    {
        [Fact]
        public void DoesHavePermission_OnlyThroughARoleThatHoldsTheRight()
        {
            var role = new Role { Id = 5 };
            role.RoleRights.Add(new RoleRight { Id = 1, RightId = 20 });
            var clerk = new User { Id = 7 };
            clerk.UserRoles.Add(new UserRole { Id = 1, RoleId = 5 });
            var guest = new User { Id = 8 };
            guest.UserRoles.Add(new UserRole { Id = 2, RoleId = 6 });
            var service = new RightsManagementservice(
                new FakeRightRepository(new Right { Id = 20, RightName = "VoidReceipt" }, new Right { Id = 21, RightName = "Refund" }),
                new FakeRoleRepository(role, new Role { Id = 6 }),
                new FakeUserRepository(clerk, guest),
                new FakeOverrideRepository(), new FakeAppVersionRepository(), new FakeDBChangesRepository(),
                new FakeAgentRepository(), new FakeWebUserRepository(), new FakeUserPreferenceRepository());
            service.ClearRightsCache();

            Assert.True(service.DoesHavePermission("voidreceipt", 7));
            Assert.False(service.DoesHavePermission("Refund", 7));
            Assert.False(service.DoesHavePermission("VoidReceipt", 8));
            Assert.False(service.DoesHavePermission("NoSuchRight", 7));
        }
    }
}
