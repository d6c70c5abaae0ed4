/*
 * Keeps process-wide permission data as static lists of rights, users and roles, and answers
 * whether a user holds a named right. Init replaces the lists and clears the cached id lookups,
 * which the dictionary properties rebuild on their next read. DoesHavePermission finds the right's
 * id by name, then walks the user's roles through those lookups to their role rights.
 */
using System;
using System.Collections.Generic;

using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Domain.MainModule.Entities
{
    public class Permissions
    {
        private static Dictionary<long, User> _usersDictionary = null;
        public static Dictionary<long, User> UsersDictionary
        {
            get
            {
                // Reads the field once into a local and builds the lookup from Users only when it
                // is unset; Add throws if two users share an id.
                Dictionary<long, User> users = _usersDictionary;
                if (users == null)
                {
                    users = new Dictionary<long, User>();
                    foreach (User u in Users)
                        users.Add(u.Id, u);
                    _usersDictionary = users;
                }
                return users;
            }
        }

        public static User GetUserByID(long id)
        {
            if (UsersDictionary.ContainsKey(id))
                return UsersDictionary[id];
            else return null;
        }

        private static Dictionary<long, Role> _rolesDictionary = null;
        public static Dictionary<long, Role> RolesDictionary
        {
            get
            {
                Dictionary<long, Role> roles = _rolesDictionary;
                if (roles == null)
                {
                    roles = new Dictionary<long, Role>();
                    foreach (Role r in Roles)
                        roles.Add(r.Id, r);
                    _rolesDictionary = roles;
                }
                return roles;
            }
        }

        /// <summary>
        /// Returns null for an unknown id rather than throwing, as GetUserByID does.
        /// </summary>
        public static Role GetRoleByID(long id)
        {
            if (RolesDictionary.ContainsKey(id))
                return RolesDictionary[id];
            else return null;
        }

        public static List<Right> Rights { get; set; }
        public static List<User> Users { get; set; }
        public static List<Role> Roles { get; set; }

        public static bool HasBeenInitialized()
        {
            // Only Rights is checked here, so Users and Roles may still be null.
            return (Rights != null && Rights.Count > 0);
        }

        public static void Init(List<Right> rights, List<User> users, List<Role> roles)
        {
            Rights = rights;
            Users = users;
            Roles = roles;
            // Clearing both caches makes the next dictionary read rebuild from the new lists.
            _usersDictionary = null;
            _rolesDictionary = null;
        }

        public static bool DoesHavePermission(string permission, long Login)
        {
            User CurrentUser = GetUserByID((int)Login);
            Role UserRole = null;
            // Stays 0 when no right name matches the requested permission.
            long AdministrationRightID = 0;

            foreach (Right right in Rights)
            {
                // Names are trimmed and lowercased on both sides, so " Admin " matches "admin"; a
                // null on either side compares as an empty string.
                if ((right.RightName ?? "").Trim().ToLower() == (permission ?? "").Trim().ToLower())
                {
                    AdministrationRightID = right.Id;
                    break;
                }
            }
            if (CurrentUser == null || CurrentUser.UserRoles == null)
            {
                TraceLogging.LogInfo("Permission.DoesHavePermission - user or user roles is null id=" + Login);
                return false;
            }
            foreach (Landmark.Domain.MainModule.Entities.UserRole ur in CurrentUser.UserRoles)
            {
                UserRole = null;
                UserRole = GetRoleByID((int)ur.RoleId);
                // Roles missing from the lookup or without rights are skipped.
                if (UserRole == null || UserRole.RoleRights == null)
                    continue;
                foreach (RoleRight rr in UserRole.RoleRights)
                {
                    if (rr.RightId == AdministrationRightID)
                    {
                        // The first matching role right in any of the user's roles grants access.
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
