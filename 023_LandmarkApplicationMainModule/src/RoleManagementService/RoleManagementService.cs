/*
 * Manages roles through a role repository, and also uses the role-right and user-role repositories
 * when a role is deleted. Saving a role adds it when it is transient and modifies it otherwise.
 * Each change is committed at once through the role repository's unit of work. InitConnection
 * passes the connection to the role repository only.
 */
using System;
using System.Collections.Generic;
using FENRIZA.Domain.Core;
using Landmark.Domain.MainModule;
using System.Linq;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Application.MainModule.RoleManagementService
{
    public class RoleManagementService : IRoleManagementService, IInitLandmarkConnection
    {
        #region Properties
        private readonly IRoleRepository _RoleRepository;
        private readonly IRoleRightRepository _roleRightRepository;
        private readonly IUserRoleRepository _userRoleRepository;
        private LandmarkConnection _connection;
        #endregion

        #region Constructor
        public RoleManagementService(IRoleRepository RoleRepository, IRoleRightRepository rolerightRepository, IUserRoleRepository userRoleRepository)
        {
            // Only the role repository is null-checked; the other two repositories are used only
            // by DeleteRole.
            if(RoleRepository == null)
                throw new ArgumentNullException("RoleRepository");
            _RoleRepository = RoleRepository;
            _roleRightRepository = rolerightRepository;
            _userRoleRepository = userRoleRepository;
        }
        #endregion

        #region Methods
                    
        /// <summary>
        /// Gets all Roles
        /// </summary>
        /// <returns>List of all Roles</returns>
        public List<Role> GetAllRoles()
        {
            return _RoleRepository.GetAll().ToList();
        }

        /// <summary>
        /// Saves the entity
        /// </summary>
        /// <param name="entity">Source entity</param>
        public void ChangeRole(Role entity)
        {
            // New roles go through AddRole, and the method returns early so that Modify is not
            // also applied to them.
            if (entity.IsTransient())
            {
                AddRole(entity);
                return;
            }

            _RoleRepository.Modify(entity);
            _RoleRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// Add a new entity
        /// </summary>
        /// <param name="entity">Source entity</param>
        public void AddRole(Role entity)
        {
            _RoleRepository.Add(entity);
            _RoleRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// Delete a entity
        /// </summary>
        /// <param name="entity">Source entity</param>
        public void DeleteRole(Role entity)
        {
            // Iterating from the end keeps the remaining indices valid if Remove also takes the
            // item out of this collection.
            for (int i = entity.RoleRights.Count - 1; i >= 0; i--)
            {
                _roleRightRepository.Remove(entity.RoleRights[i]);
            }
            
            for(int i = entity.UserRoles.Count - 1; i >= 0; i--)
            {
                _userRoleRepository.Remove(entity.UserRoles[i]);
            }
            
            // Commits the removal of the dependent role rights and user roles first; the role
            // itself is then removed and committed in a second step.
            _RoleRepository.UnitOfWork.CommitAndRefreshChanges();
            
            _RoleRepository.Remove(entity);
            _RoleRepository.UnitOfWork.CommitAndRefreshChanges();
        }
        #endregion

        public void InitConnection(LandmarkConnection connection)
        {
            _connection = connection;
            _RoleRepository.InitConnection(connection);
        }
    }
}
