/*
 * Handles logon for desktop users and for web users, answers permission checks, and stores
 * per-user preferences and overrides. A caller first passes a connection object to InitConnection,
 * which gives it to each repository and applies database changes on the first call across all
 * instances. Logon then writes its outcome back into that same connection. Users, roles, rights
 * and agents are held in static lists and lookup dictionaries that are built lazily on first read,
 * shared by every instance, rebuilt after each successful logon and dropped by ClearRightsCache.
 * DoesHavePermission goes from a user's roles to their role rights through those caches.
 */
namespace Landmark.Application.MainModule.RightsManagementService
{
    using Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo;
    using Landmark.Infrastructure.CrossCutting.Utility.Serializer.Password;
    using Landmark.Domain.MainModule;
    using Landmark.Domain.MainModule.Entities;
    using Landmark.Domain.MainModule.Entities.Business;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Cryptography;
    using System.Security.Policy;
    using System.Text;

    /// <summary>
    /// LoadUsersRolesRights, which a successful Logon calls, and the preference methods use the
    /// stored _connection, so InitConnection has to run first.
    /// </summary>
    public class RightsManagementservice : IRightsManagementService, IInitLandmarkConnection
    {
        private readonly IRightRepository _rightRepository;
        private readonly IRoleRepository _roleRepository;
        private readonly IUserRepository _userRepository;
        private readonly IOverrideRepository _overrideRepository;
        private readonly IAppVersionRepository _versionRepository;
        private readonly IDBChangesRepository _dbchangesRepository;
        private readonly IAgentRepository _agentRepository;
        private readonly IWebUserRepository _webUserRepository;
        private readonly IUserPreferenceRepository _userPreferenceRepository;
        /// <summary>
        /// Static, so the database update in InitConnection runs for the first instance only. Later
        /// instances and later calls skip it for the life of the process.
        /// </summary>
        private static bool _loaded = false;
        /// <summary>
        /// Set by InitConnection and read by LoadUsersRolesRights, GetLoggedInUserPreferences and
        /// SaveUserPreference.
        /// </summary>
        private Landmark.Domain.MainModule.Entities.Business.LandmarkConnection _connection = null;

        public void InitConnection(Landmark.Domain.MainModule.Entities.Business.LandmarkConnection connection)
        {
            this._connection = connection;

            // Each repository gets the same connection object that this service keeps.
            _rightRepository.InitConnection(connection);
            _roleRepository.InitConnection(connection);
            _userRepository.InitConnection(connection);
            _overrideRepository.InitConnection(connection);
            _versionRepository.InitConnection(connection);
            _dbchangesRepository.InitConnection(connection);
            _agentRepository.InitConnection(connection);
            _webUserRepository.InitConnection(connection);
            _userPreferenceRepository.InitConnection(connection);

            if (!_loaded)
            {
                // The flag is set before MakeDBChanges runs, so a later InitConnection will not
                // retry the update if that call throws. Logon calls MakeDBChanges again on every
                // attempt.
                _loaded = true;

                TraceLogging.LogInfo("DBUpdates - Begin");
                _dbchangesRepository.MakeDBChanges(DomainDBVersion.DomainEntitiesVesion);
                TraceLogging.LogInfo("DBUpdates - End");
            }
        }

        /// <summary>
        /// Put on both sides of the user name in GetSecurityToken, so changing it changes every
        /// token produced.
        /// </summary>
        private string _securitySalt = "SECURITY_SALT_PLACEHOLDER";

        /// <summary>
        /// Each null check throws ArgumentNullException before any field is assigned.
        /// </summary>
        public RightsManagementservice(IRightRepository queryRepository, IRoleRepository roleRepository, IUserRepository userRepository, IOverrideRepository overrideRepository, IAppVersionRepository versionRepositor, IDBChangesRepository dbchangesRepository, IAgentRepository agentRepository, IWebUserRepository webUserRepository, IUserPreferenceRepository userPreferenceRepository)
        {
            if (queryRepository == null)
            {
                throw new ArgumentNullException("queryRepository");
            }

            if (roleRepository == null)
            {
                throw new ArgumentNullException("roleRepository");
            }

            if (userRepository == null)
            {
                throw new ArgumentNullException("userRepositroy");
            }

            if (overrideRepository == null)
            {
                throw new ArgumentNullException("overrideRepository");
            }

            if (versionRepositor == null)
            {
                throw new ArgumentNullException("versionRepositor");
            }

            if (dbchangesRepository == null)
            {
                throw new ArgumentNullException("dbchangesRepository");
            }

            if (webUserRepository == null)
            {
                throw new ArgumentNullException("webUserRepository");
            }

            if (userPreferenceRepository == null)
            {
                throw new ArgumentNullException("userPreferenceRepository");
            }

            _rightRepository = queryRepository;
            _roleRepository = roleRepository;
            _userRepository = userRepository;
            _overrideRepository = overrideRepository;
            _versionRepository = versionRepositor;
            _dbchangesRepository = dbchangesRepository;
            _agentRepository = agentRepository;
            _webUserRepository = webUserRepository;
            _userPreferenceRepository = userPreferenceRepository;
        }

        /// <summary>
        /// Nulls every cached list and dictionary, so the next read of Rights, Users, Roles, Agents
        /// or their dictionaries queries the repositories again. The fields are static, so this
        /// clears the cache for all instances.
        /// </summary>
        public void ClearRightsCache()
        {
            _users = null;
            _roles = null;
            _rights = null;
            _agents = null;

            _rightsDictionary = null;
            _usersDictionary = null;
            _rolesDictionary = null;
        }

        /// <summary>
        /// Filled from the repository on the first read of Rights. It stays until ClearRightsCache
        /// or LoadUsersRolesRights resets it.
        /// </summary>
        private static List<Domain.MainModule.Entities.Right> _rights = null;
        public List<Domain.MainModule.Entities.Right> Rights
        {
            get
            {
                if (_rights == null)
                {
                    _rights = _rightRepository.GetAll().ToList<Domain.MainModule.Entities.Right>();
                }

                return _rights;
            }
        }

        private static Dictionary<string, Domain.MainModule.Entities.Right> _rightsDictionary = null;
        public Dictionary<string, Domain.MainModule.Entities.Right> RightsDictionary
        {
            get
            {
                if (_rightsDictionary == null)
                {
                    // Keys are upper-cased right names, so lookups ignore case. GroupBy keeps only
                    // the first right when names differ only in case: 'Edit' and 'EDIT' both map
                    // to the key 'EDIT' and the first one wins, where ToDictionary alone would
                    // reject the duplicate. A right with a null name gives a null key, which
                    // ToDictionary rejects with an exception.
                    _rightsDictionary = Rights.GroupBy(x => x.RightName?.ToUpper()).ToDictionary(x => x.Key, x => x.First());
                }

                return _rightsDictionary;
            }
        }

        public List<Domain.MainModule.Entities.Right> GetExclusionRightsForBooks()
        {
            // Queries the repository on every call instead of reading the cached Rights list, so
            // rights added after the cache was built are included.
            return _rightRepository.GetFilteredElements(t => t.RightName.StartsWith("exclusionright_book_")).ToList();
        }


        private static List<Domain.MainModule.Entities.Role> _roles = null;
        public List<Domain.MainModule.Entities.Role> Roles
        {
            get
            {
                if (_roles == null)
                {
                    _roles = _roleRepository.GetAll().ToList<Domain.MainModule.Entities.Role>();
                }

                return _roles;
            }
        }

        private static Dictionary<long, Domain.MainModule.Entities.Role> _rolesDictionary = null;
        public Dictionary<long, Domain.MainModule.Entities.Role> RolesDictionary
        {
            get
            {
                if (_rolesDictionary == null)
                {
                    // Keyed by role Id. ToDictionary throws if two roles share an Id.
                    _rolesDictionary = Roles.ToDictionary(x => x.Id, x => x);
                }

                return _rolesDictionary;
            }
        }

        public Domain.MainModule.Entities.Role GetRoleByID(long id)
        {
            // Returns null when the id is not in the cached roles.
            if (RolesDictionary.ContainsKey(id))
            {
                return RolesDictionary[id];
            }

            return null;
        }

        private static List<Domain.MainModule.Entities.User> _users = null;
        public List<Domain.MainModule.Entities.User> Users
        {
            get
            {
                if (_users == null)
                {
                    // Loaded once and then reused. Users added later are not seen until the cache
                    // is cleared or a logon reloads it.
                    _users = this._userRepository.GetAll().ToList<Domain.MainModule.Entities.User>();
                }

                return _users;
            }
        }

        private static Dictionary<long, Domain.MainModule.Entities.User> _usersDictionary = null;
        public Dictionary<long, Domain.MainModule.Entities.User> UsersDictionary
        {
            get
            {
                if (_usersDictionary == null)
                {
                    // Keyed by user Id. A duplicate Id makes ToDictionary throw.
                    _usersDictionary = Users.ToDictionary(x => x.Id, x => x);
                }

                return _usersDictionary;
            }
        }

        public Domain.MainModule.Entities.User GetUserByID(long id)
        {
            if (UsersDictionary.ContainsKey(id))
            {
                return UsersDictionary[id];
            }

            return null;
        }

        private static List<Domain.MainModule.Entities.Agent> _agents = null;
        public List<Agent> Agents
        {
            get
            {
                if (_agents == null)
                {
                    // Agents are cached like the others, but LoadUsersRolesRights does not reload
                    // them. Only ClearRightsCache resets this list.
                    _agents = _agentRepository.GetAll().ToList<Domain.MainModule.Entities.Agent>();
                }

                return _agents;
            }
        }

        /// <summary>
        /// The permission name is upper-cased to match the RightsDictionary keys, so 'edit' and
        /// 'EDIT' resolve to the same right. An unknown permission returns false before any user is
        /// looked up. A null permission passes a null key to ContainsKey, which throws
        /// ArgumentNullException.
        /// </summary>
        public bool DoesHavePermission(string permission, long Login)
        {
            if (!RightsDictionary.ContainsKey(permission?.ToUpper()))
            {
                return false;
            }

            // Login is treated as a user Id and looked up in the cached users, not in the
            // database.
            var u = GetUserByID(Login);

            if (u == null || u.UserRoles == null)
            {
                TraceLogging.LogInfo("Permission.DoesHavePermission - user or user roles is null id=" + Login.ToString());
                return false;
            }

            Domain.MainModule.Entities.Right r = RightsDictionary[permission?.ToUpper()];

            // True when any of the user's roles has a role right whose RightId equals the right's
            // Id. For example, a user holding roles 3 and 7, where role 7 has rights 12 and 40,
            // gets true for a permission whose right Id is 40.
            return u.UserRoles.Any(x => GetRoleByID(x.RoleId).RoleRights.Any(y => y.RightId == r.Id));
        }

        public WebUser GetByEMail(string email)
        {
            return _webUserRepository.GetByEMail(email);
        }

        /// <summary>
        /// Fills in the connection passed in and returns the same object. On every failure path
        /// LoginAttempResult stays false and LoginFailureReason holds the message. A name
        /// containing '@' is handled as a web-user email; any other name is looked up as a user
        /// name.
        /// </summary>
        public Domain.MainModule.Entities.Business.LandmarkConnection Logon(Domain.MainModule.Entities.Business.LandmarkConnection connection)
        {
            TraceLogging.LogInfo("Logon - Begin");
            connection.LoginAttempResult = false;
            connection.UpdateStatusMessage("Checking Permissions...");

            // The name is trimmed and lower-cased. With Windows authentication the typed name is
            // replaced by the network login, and the password checks below are skipped.
            string _username = connection.UserName.NullSafeTrim().ToLower();
            if (connection.UseWindowsAuthentication)
            {
                _username = OSVersionInfo.NetworkLogin().NullSafeTrim().ToLower();
            }

            if (string.IsNullOrWhiteSpace(_username))
            {
                connection.LoginFailureReason = "UserName cannot be blank";
                return connection;
            }

            if (!connection.UseWindowsAuthentication && string.IsNullOrWhiteSpace(connection.Password))
            {
                connection.LoginFailureReason = "Password cannot be blank";
                return connection;
            }

            // Database changes are applied on every logon attempt that passes the blank checks,
            // whatever InitConnection has already done.
            TraceLogging.LogInfo("DBUpdates - Begin");
            _dbchangesRepository.MakeDBChanges(DomainDBVersion.DomainEntitiesVesion);
            TraceLogging.LogInfo("DBUpdates - End");

            var isWebUser = false;

            if (_username?.Contains("@") ?? false)
            {
                isWebUser = true;
            }

            if (!isWebUser)
            {
                TraceLogging.LogInfo("Logon - Get User Begin");

                // Compares UserName with the trimmed, lower-cased input and takes the first match.
                var _univeralUser = _userRepository.GetFilteredElements(x => x.UserName == _username).FirstOrDefault();

                TraceLogging.LogInfo("Logon - Get User End");

                if (_univeralUser == null)
                {
                    connection.LoginFailureReason = "Invalid UserName/Password";
                    return connection;
                }

                if (!connection.UseWindowsAuthentication)
                {
                    // A PasswordSalt of zero means PasswordHash is compared directly with the
                    // trimmed password text. Any other value sends the check through
                    // PasswordHash.ValidatePassword.
                    if (_univeralUser.PasswordSalt == 0)
                    {
                        if (_univeralUser.PasswordHash?.Trim() != connection.Password?.Trim())
                        {
                            connection.LoginFailureReason = "Invalid UserName / Password";
                            return connection;
                        }
                    }
                    else
                    {
                        if (!PasswordHash.ValidatePassword(connection.Password?.Trim(), _univeralUser.PasswordHash?.Trim()))
                        {
                            connection.LoginFailureReason = "Invalid UserName / Password";
                            return connection;
                        }
                    }
                }

                // Active is nullable, and null counts as inactive. This runs after the password
                // check, so only a caller who gave a matching password sees the inactive message.
                if (_univeralUser.Active == null || (bool)_univeralUser.Active == false)
                {
                    connection.LoginFailureReason = "User Account is not Active";
                    return connection;
                }

                connection.UserID = _univeralUser.Id;
                connection.SetLoggedInUser(_univeralUser);
                // Clears any web-user identity that an earlier logon may have left on the
                // connection.
                connection.WebUserID = 0;
                connection.SetLoggedInWebUser(null);
            }
            else
            {
                TraceLogging.LogInfo("Logon - Get WebUser Begin");

                // The stored Email is trimmed before it is compared with the lower-cased input.
                WebUser currentWebUser = _webUserRepository.GetFilteredElements(t => t.Email.Trim() == _username).FirstOrDefault();

                TraceLogging.LogInfo("Logon - Get WebUser End");

                if (currentWebUser == null)
                {
                    connection.LoginFailureReason = "Invalid UserName/Password";
                    return connection;
                }

                if (!connection.UseWindowsAuthentication)
                {
                    if (currentWebUser.PasswordSalt == 0)
                    {
                        if (currentWebUser.PasswordHash?.Trim() != connection.Password?.Trim())
                        {
                            connection.LoginFailureReason = "Invalid UserName / Password";
                            return connection;
                        }
                    }
                    else
                    {
                        if (!PasswordHash.ValidatePassword(connection.Password.NullSafeTrim(), currentWebUser.PasswordHash.NullSafeTrim()))
                        {
                            connection.LoginFailureReason = "Invalid UserName / Password";
                            return connection;
                        }
                    }
                }

                if (currentWebUser.Active == null || (bool)currentWebUser.Active == false)
                {
                    connection.LoginFailureReason = "User Account is not Active";
                    return connection;
                }

                // Web users are also turned away when locked out. IsLockedOut must be exactly true
                // to block, so null counts as not locked.
                if (currentWebUser.IsLockedOut == true)
                {
                    connection.LoginFailureReason = "User Account is locked out";
                    return connection;
                }

                // Authenticated must be exactly true; null counts as not authenticated.
                if (currentWebUser.Authenticated != true)
                {
                    connection.LoginFailureReason = "This valid account has not been authenticated.  Check your email for an authentication request.";
                    return connection;
                }

                //Get the roles of the web user and login as needed.
                Domain.MainModule.Entities.User univeralUser;

                // The subscription level picks a shared user record whose Id becomes the
                // connection's UserID: 0 maps to 'Web_User', 1 to 'Web_Subscriber' and 2 to
                // 'Web_Employee'. Any other level fails the logon. On success the connection
                // carries both that shared UserID and the web user's own WebUserID.
                switch (currentWebUser.ActiveSubscriptionLevel)
                {
                    case 0:
                        univeralUser = _userRepository.GetFilteredElements(t => t.UserName == "Web_User").FirstOrDefault<Domain.MainModule.Entities.User>();
                        // A missing shared account, or one with an Id of zero or less, fails the
                        // logon with a setup message.
                        if (univeralUser == null || univeralUser.Id <= 0)
                        {
                            connection.LoginFailureReason = "The Account [Web_User] has not been setup in the [User] table.";
                            return connection;
                        }

                        connection.UserID = univeralUser.Id;
                        connection.SetLoggedInUser(univeralUser);
                        connection.WebUserID = currentWebUser.Id;
                        connection.SetLoggedInWebUser(currentWebUser);
                        break;

                    case 1:
                        // Same lookup as level 0, for the subscriber account.
                        univeralUser = _userRepository.GetFilteredElements(t => t.UserName == "Web_Subscriber").FirstOrDefault<Domain.MainModule.Entities.User>();
                        if (univeralUser == null || univeralUser.Id <= 0)
                        {
                            connection.LoginFailureReason = "Missing Web User Subscriber Account";
                            return connection;
                        }

                        connection.UserID = univeralUser.Id;
                        connection.SetLoggedInUser(univeralUser);
                        connection.WebUserID = currentWebUser.Id;
                        connection.SetLoggedInWebUser(currentWebUser);
                        break;

                    case 2:
                        // Same lookup as level 0, for the employee account.
                        univeralUser = _userRepository.GetFilteredElements(t => t.UserName == "Web_Employee").FirstOrDefault<Domain.MainModule.Entities.User>();
                        if (univeralUser == null || univeralUser.Id <= 0)
                        {
                            connection.LoginFailureReason = "Missing Web User Employee Account";
                            return connection;
                        }

                        connection.UserID = univeralUser.Id;
                        connection.SetLoggedInUser(univeralUser);
                        connection.WebUserID = currentWebUser.Id;
                        connection.SetLoggedInWebUser(currentWebUser);
                        break;

                    default:
                        connection.LoginFailureReason = "Unknown Subscriber Level";
                        return connection;
                }
            }

            // Success path for both kinds of login: the failure reason is cleared and the caches
            // are reloaded, so permission checks see current data.
            connection.LoginFailureReason = string.Empty;
            connection.LoginAttempResult = true;
            LoadUsersRolesRights();
            TraceLogging.LogInfo("Logon - End");

            connection.MinWinVersion = _dbchangesRepository.GetstringWindowsVersion().NullSafeTrim();

            // A token is issued only when BusinessLayerConnection equals 'APPSERVICESLAYER',
            // ignoring case.
            if (connection.LoginAttempResult && string.Equals(connection.BusinessLayerConnection, "APPSERVICESLAYER", StringComparison.CurrentCultureIgnoreCase))
            {
                connection.SecurityToken = GetSecurityToken(_username);
            }

            return connection;
        }

        /// <summary>
        /// For rights, users and roles in turn, posts a status message, nulls the cached list and
        /// dictionary, and reads the dictionary's Count. Reading Count is what rebuilds the
        /// dictionary and, through it, the list; the number itself is discarded. It uses
        /// _connection, so InitConnection must have run.
        /// </summary>
        private void LoadUsersRolesRights()
        {
            _connection.UpdateStatusMessage("Loading Rights...");
            _rights = null;
            _rightsDictionary = null;
            int c = this.RightsDictionary.Count;

            _connection.UpdateStatusMessage("Loading Users...");
            _users = null;
            _usersDictionary = null;
            c = this.UsersDictionary.Count;

            _connection.UpdateStatusMessage("Loading Roles...");
            _roles = null;
            _rolesDictionary = null;
            c = this.RolesDictionary.Count;
        }

        /// <summary>
        /// The token depends only on the user name and _securitySalt, so the same name always gets
        /// the same token.
        /// </summary>
        private string GetSecurityToken(string userName)
        {
            string s = _securitySalt + userName + _securitySalt;
            Hash h = Hash.CreateSHA256(Encoding.UTF8.GetBytes(s));

            string sw = Convert.ToBase64String(h.SHA256);

            return sw;
        }

        /// <summary>
        /// Returns the cached list itself, so a caller that changes it changes the shared cache.
        /// </summary>
        public List<Agent> GetAllAgents()
        {
            return this.Agents;
        }

        public List<User> GetAllUsers()
        {
            return this.Users;
        }

        private List<Role> GetAllRoles()
        {
            return this.Roles;
        }

        /// <summary>
        /// Needs a connection with a positive UserID that exists in the cached users; each failed
        /// check throws a plain Exception. Preferences come from the cached user's UserPreferences,
        /// so they reflect that user as the cache loaded it.
        /// </summary>
        public List<UserPreference> GetLoggedInUserPreferences()
        {
            if (this._connection == null)
            {
                throw new Exception("Connection Object has not been set");
            }

            if (this._connection.UserID <= 0)
            {
                throw new Exception("UserID has not been set on Connection Object");
            }

            var univeralUser = GetUserByID((int)this._connection.UserID);
            if (univeralUser == null)
            {
                throw new Exception("Invalid User set on Connection Object");
            }

            return univeralUser.UserPreferences.ToList<UserPreference>();
        }

        public UserPreference GetUserPreferenceForUser(string key, long userId)
        {
            return GetUserPreferenceForUser(key, null, userId);
        }

        /// <summary>
        /// Without a category, a row in any category can match; with a category, Category must be
        /// equal. Returns null when no row matches.
        /// </summary>
        public UserPreference GetUserPreferenceForUser(string key, string category, long userId)
        {
            if (string.IsNullOrWhiteSpace(category))
            {
                return this._userPreferenceRepository.ByFilter(x => x.SettingKey == key && x.UserId == userId).FirstOrDefault();
            }

            return this._userPreferenceRepository.ByFilter(x => x.SettingKey == key && category == x.Category && x.UserId == userId).FirstOrDefault();
        }

        public void SaveUserPreferenceForUser(string key, string value, long userId)
        {
            SaveUserPreferenceForUser(key, value, null, userId);
        }

        public IEnumerable<Domain.MainModule.Entities.User> GetAllUserRightsRole()
        {
            return this._userRepository.GetAllUserRightsRole();
        }

        /// <summary>
        /// Looks up one preference by key, category and user, creates a new object if none is
        /// found, and then adds, modifies or removes it. An Id of 0 marks a row not yet stored.
        /// </summary>
        public void SaveUserPreferenceForUser(string key, string value, string category, long userId)
        {
            UserPreference userPrefence = GetUserPreferenceForUser(key, category, userId);
            if (userPrefence == null)
            {
                userPrefence = new UserPreference() { UserId = userId };
            }

            userPrefence.SettingKey = key;
            userPrefence.SettingValue = value;
            // Category is overwritten with the argument. When the method is called without a
            // category, a row found by key alone therefore has its category cleared.
            userPrefence.Category = category;

            if (userPrefence.Id == 0)
            {
                // The value '{{DELETE}}', ignoring case and surrounding spaces, means delete. For
                // a row not yet stored, the method returns before anything is added or committed.
                if (value.NullSafeTrimToUpper() == "{{DELETE}}")
                {
                    return;
                }

                this._userPreferenceRepository.Add(userPrefence);
            }
            else
            {
                if (value.NullSafeTrimToUpper() == "{{DELETE}}")
                {
                    // For a stored row, the same marker removes it instead of saving the marker as
                    // its value.
                    this._userPreferenceRepository.Remove(userPrefence);
                }
                else
                {
                    this._userPreferenceRepository.Modify(userPrefence);
                }
            }

            // Commits through the preference repository's unit of work. Every path that stages a
            // change reaches this line.
            this._userPreferenceRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        public void SaveUserPreference(string key, string value)
        {
            SaveUserPreference(key, value, null);
        }

        /// <summary>
        /// Works on the cached user's UserPreferences collection rather than the preference
        /// repository. It matches the key regardless of category, updates the match or appends a
        /// new entry, and then saves the whole user through the user repository.
        /// </summary>
        public void SaveUserPreference(string key, string value, string category)
        {
            if (this._connection == null)
            {
                throw new Exception("Connection Object has not been set");
            }
            if (this._connection.UserID <= 0)
            {
                throw new Exception("UserID has not been set on Connection Object");
            }

            var univeralUser = GetUserByID(this._connection.UserID);
            if (univeralUser == null)
            {
                throw new Exception("Invalid User set on Connection Object");
            }

            // The key is matched ignoring case and surrounding spaces. A null key makes the ??
            // give false, so nothing matches and a new preference with a null key is added.
            var preference = univeralUser.UserPreferences.FirstOrDefault(x => key?.Trim().Equals(x.SettingKey?.Trim(), StringComparison.CurrentCultureIgnoreCase) ?? false);

            if (preference != null)
            {
                preference.SettingValue = value;
                // Category is replaced even when the argument is null.
                preference.Category = category;
            }
            else
            {
                var newPreference = new Domain.MainModule.Entities.UserPreference
                {
                    UserId = univeralUser.Id,
                    SettingKey = key,
                    SettingValue = value,
                    Category = category
                };

                univeralUser.UserPreferences.Add(newPreference);
            }

            _userRepository.Modify(univeralUser);
            _userRepository.UnitOfWork.CommitAndRefreshChanges();
        }

        /// <summary>
        /// Checks the cached Users list, not the database, so a user added after the cache was
        /// built is not found until it is reloaded. It reports failures in FailureReason and sets
        /// User only on success.
        /// </summary>
        public GetUserAttempt GetUserByLoginAndPassword(string login, string passWord)
        {
            GetUserAttempt ret = new GetUserAttempt();

            if (string.IsNullOrWhiteSpace(login))
            {
                ret.FailureReason = "UserName cannot be blank";
                return ret;
            }

            if (string.IsNullOrWhiteSpace(passWord))
            {
                ret.FailureReason = "Password cannot be blank";
                return ret;
            }

            // The name match trims both sides and ignores case. A user with a null UserName is
            // skipped through the ?? false.
            User user = Users.Find(t => t.UserName?.Trim().Equals(login.Trim(), StringComparison.CurrentCultureIgnoreCase) ?? false);

            if (user == null)
            {
                ret.FailureReason = "Invalid UserName/Password";
                return ret;
            }

            // Same salt rule as Logon: zero means a direct comparison, anything else goes through
            // ValidatePassword.
            if (user.PasswordSalt == 0)
            {
                if (user.PasswordHash?.Trim() != passWord.Trim())
                {
                    ret.FailureReason = "Invalid UserName / Password";
                    return ret;
                }
            }
            else
            {
                if (!PasswordHash.ValidatePassword(passWord.NullSafeTrim(), user.PasswordHash.NullSafeTrim()))
                {
                    ret.FailureReason = "Invalid UserName / Password";
                    return ret;
                }
            }

            if (user.Active == null || (bool)user.Active == false)
            {
                ret.FailureReason = "User Account is not Active";
                return ret;
            }

            // Unlike the desktop path in Logon, this method also rejects users who are locked out.
            if (user.IsLockedOut == true)
            {
                ret.FailureReason = "User Account is locked out";
                return ret;
            }

            ret.User = user;
            return ret;
        }

        /// <summary>
        /// IsTransient decides between insert and update. Either way the change is committed at
        /// once, and the same object is returned.
        /// </summary>
        public Override SaveOverride(Override over)
        {
            if (over.IsTransient())
            {
                _overrideRepository.Add(over);
                _overrideRepository.UnitOfWork.CommitAndRefreshChanges();
            }
            else
            {
                _overrideRepository.Modify(over);
                _overrideRepository.UnitOfWork.CommitAndRefreshChanges();
            }

            return over;
        }
    }
}
