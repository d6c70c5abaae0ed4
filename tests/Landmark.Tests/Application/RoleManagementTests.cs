using Landmark.Application.MainModule.RoleManagementService;
using Landmark.Domain.MainModule.Entities;
using Xunit;

namespace Landmark.Tests.Application
{
    public class RoleManagementTests
    {
        [Fact]
        public void DeleteRole_CommitsTheLinksAwayBeforeTheRoleGoes()
        {
            var role = new Role { Id = 5 };
            role.RoleRights.Add(new RoleRight { Id = 1, RightId = 20 });
            role.RoleRights.Add(new RoleRight { Id = 2, RightId = 21 });
            role.UserRoles.Add(new UserRole { Id = 3, UserId = 7 });
            var roles = new FakeRoleRepository(role);
            var roleRights = new FakeRoleRightRepository { Log = roles.Log };
            var userRoles = new FakeUserRoleRepository { Log = roles.Log };

            new RoleManagementService(roles, roleRights, userRoles).DeleteRole(role);

            Assert.Equal(new[] { "remove " + role.RoleRights[1], "remove " + role.RoleRights[0], "remove " + role.UserRoles[0],
                "commit", "remove " + role, "commit" }, roles.Log);
            Assert.Empty(roles.Items);
        }
    }
}
