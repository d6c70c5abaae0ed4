/*
 * Declares list, add, change and delete operations for Role entities.
 */
using System.Collections.Generic;
using System.Transactions;
using Landmark.Domain.MainModule.Entities;

namespace Landmark.Application.MainModule.RoleManagementService
{
    public interface IRoleManagementService : IInitLandmarkConnection
    {
        List<Role> GetAllRoles();
        void ChangeRole(Role entity);
        void AddRole(Role entity);
        void DeleteRole(Role entity);
    }
}
