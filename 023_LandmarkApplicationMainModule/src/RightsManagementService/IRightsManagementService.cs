/*
 * Declares logon, permission, agent and user lookups, override saving and user-preference storage
 * for a service that also takes a Landmark connection.
 */
using System.Collections.Generic;
using System.Transactions;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;

namespace Landmark.Application.MainModule.RightsManagementService
{
    public interface IRightsManagementService : IInitLandmarkConnection
    {
        /// <summary>
        /// Checks a permission given by its string name against a numeric login ID, not against a
        /// user object.
        /// </summary>
        bool DoesHavePermission(string permission, long Login);

        /// <summary>
        /// Logs on user with optional bookInformation.
        /// </summary>
        /// <param name="connection"> Must contain login and password.</param>
        /// <returns>A Complete Landmark Connection</returns>
        LandmarkConnection Logon(LandmarkConnection connection);
        List<UserPreference> GetLoggedInUserPreferences();
        List<Agent> GetAllAgents();
        /// <summary>
        /// These preference overloads take no user argument. The ForUser variants below name the
        /// user by userId. Each has a second form that adds a category string.
        /// </summary>
        void SaveUserPreference(string key, string value);
        void SaveUserPreference(string key, string value, string category);
        /// <summary>
        /// Returns a GetUserAttempt instead of a User.
        /// </summary>
        GetUserAttempt GetUserByLoginAndPassword(string login, string passWord);
        Override SaveOverride(Override over);
        WebUser GetByEMail(string email);
        List<User> GetAllUsers();
        UserPreference GetUserPreferenceForUser(string key, long userId);
        UserPreference GetUserPreferenceForUser(string key, string category, long userId);
        void SaveUserPreferenceForUser(string key, string value, long userId);
        void SaveUserPreferenceForUser(string key, string value, string category, long userId);
        IEnumerable<User> GetAllUserRightsRole();
        List<Right> GetExclusionRightsForBooks();
        void ClearRightsCache();
    }
}
