/*
 * Forwards create, read, update and delete requests for a run of domain entities, from suspense
 * codes through tax districts, Torren records, users and workstations to zip codes, to the remote
 * main module service over the WCF channel that ClientBase manages. No method here holds state or
 * logic of its own. Each one hands its arguments unchanged to the operation of the same name on
 * base.Channel and returns whatever that operation returns. Most operations come as a blocking
 * call and a Task-returning twin, and every call carries the caller's security token and user name
 * next to the entity or Id.
 */
namespace Landmark.ServiceAgents
{
    using System.Threading.Tasks;
    using System.ServiceModel;
    using Landmark.Domain.MainModule.Entities;


    public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<Landmark.ServiceAgents.IMainModuleService>, Landmark.ServiceAgents.IMainModuleService
    {
        /// <summary>
        /// Returns whatever SuspenseCode the service replies with; the client does no checking of
        /// its own, so a null entity, token or user name goes to the channel as it is and only the
        /// service decides what happens.
        /// </summary>
        public SuspenseCode AddEntitySuspenseCode(SuspenseCode entity, string securityToken, string userName)
        {
            // base.Channel is the WCF proxy for IMainModuleService; calling it serializes the
            // arguments, sends the request and blocks until a reply or fault arrives, with faults
            // surfacing as exceptions thrown from this line.
            return base.Channel.AddEntitySuspenseCode(entity, securityToken, userName);
        }

        /// <summary>
        /// Task-returning twin of AddEntitySuspenseCode: it does not block the caller, and a
        /// failure is observed when the returned task is awaited.
        /// </summary>
        public System.Threading.Tasks.Task<SuspenseCode> AddEntitySuspenseCodeAsync(SuspenseCode entity, string securityToken, string userName)
        {
            // The channel's task is returned without await, so this method schedules no
            // continuation of its own and the caller's await decides which context resumes.
            return base.Channel.AddEntitySuspenseCodeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Asks the service to remove the given suspense code; the whole entity is sent rather than
        /// just a key, and the void result means success shows only as the call returning without
        /// an exception.
        /// </summary>
        public void DeleteEntitySuspenseCode(SuspenseCode entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntitySuspenseCode(entity, securityToken, userName);
        }

        /// <summary>
        /// Returns a plain Task with no result, so awaiting it is the only way to learn whether the
        /// delete failed.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntitySuspenseCodeAsync(SuspenseCode entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntitySuspenseCodeAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Fetches the complete TaxDistrict list in one reply; because the list travels as a single
        /// message, a large table is bounded by the message size limits of the client's binding.
        /// </summary>
        public System.Collections.Generic.List<TaxDistrict> GetAllEntitiesTaxDistrict(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesTaxDistrict(securityToken, userName);
        }

        /// <summary>
        /// Async form of the list fetch; nothing is filtered or cached here, so each call goes back
        /// to the service.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<TaxDistrict>> GetAllEntitiesTaxDistrictAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesTaxDistrictAsync(securityToken, userName);
        }

        /// <summary>
        /// Looks up one tax district by its long key; what comes back for an Id that does not exist
        /// is decided by the service, not by this client.
        /// </summary>
        public TaxDistrict GetByIdTaxDistrict(long Id, string securityToken, string userName)
        {
            // The Id is sent as given: zero or negative values are not rejected before the request
            // leaves.
            return base.Channel.GetByIdTaxDistrict(Id, securityToken, userName);
        }

        /// <summary>
        /// For example, GetByIdTaxDistrictAsync(7, token, name) becomes the channel call
        /// GetByIdTaxDistrictAsync(7, token, name) with nothing added or altered.
        /// </summary>
        public System.Threading.Tasks.Task<TaxDistrict> GetByIdTaxDistrictAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdTaxDistrictAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Sends the edited tax district for update and returns the TaxDistrict the service hands
        /// back, which is the value to read for the outcome of the change.
        /// </summary>
        public TaxDistrict ChangeEntityTaxDistrict(TaxDistrict entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityTaxDistrict(entity, securityToken, userName);
        }

        /// <summary>
        /// Async update; if the caller does not await the task, a fault from the service goes
        /// unobserved.
        /// </summary>
        public System.Threading.Tasks.Task<TaxDistrict> ChangeEntityTaxDistrictAsync(TaxDistrict entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityTaxDistrictAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Creates a tax district through the service and returns the service's reply object.
        /// </summary>
        public TaxDistrict AddEntityTaxDistrict(TaxDistrict entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityTaxDistrict(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<TaxDistrict> AddEntityTaxDistrictAsync(TaxDistrict entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityTaxDistrictAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Removes a tax district by sending the full entity; any rule about records that still
        /// refer to it is enforced by the service, not here.
        /// </summary>
        public void DeleteEntityTaxDistrict(TaxDistrict entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityTaxDistrict(entity, securityToken, userName);
        }

        /// <summary>
        /// Awaiting this task surfaces the same fault exceptions that the blocking delete would
        /// throw.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityTaxDistrictAsync(TaxDistrict entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityTaxDistrictAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// The TaxDistrictMillage operations follow the same five-call shape as TaxDistrict: list
        /// all, get by Id, change, add and delete, each passing token and user name last.
        /// </summary>
        public System.Collections.Generic.List<TaxDistrictMillage> GetAllEntitiesTaxDistrictMillage(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesTaxDistrictMillage(securityToken, userName);
        }

        /// <summary>
        /// Whole-table async read of millage rows; the returned list belongs to the caller once the
        /// task completes.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<TaxDistrictMillage>> GetAllEntitiesTaxDistrictMillageAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesTaxDistrictMillageAsync(securityToken, userName);
        }

        /// <summary>
        /// Single millage lookup by long key, forwarded without validation.
        /// </summary>
        public TaxDistrictMillage GetByIdTaxDistrictMillage(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdTaxDistrictMillage(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<TaxDistrictMillage> GetByIdTaxDistrictMillageAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdTaxDistrictMillageAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Update call for a millage row; the result is the service's reply rather than the
        /// argument.
        /// </summary>
        public TaxDistrictMillage ChangeEntityTaxDistrictMillage(TaxDistrictMillage entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityTaxDistrictMillage(entity, securityToken, userName);
        }

        /// <summary>
        /// Async update of a millage row, handed straight to the channel.
        /// </summary>
        public System.Threading.Tasks.Task<TaxDistrictMillage> ChangeEntityTaxDistrictMillageAsync(TaxDistrictMillage entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityTaxDistrictMillageAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a millage row and returns the object the service sends back.
        /// </summary>
        public TaxDistrictMillage AddEntityTaxDistrictMillage(TaxDistrictMillage entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityTaxDistrictMillage(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<TaxDistrictMillage> AddEntityTaxDistrictMillageAsync(TaxDistrictMillage entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityTaxDistrictMillageAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a millage row; no value is returned, so only an exception signals failure.
        /// </summary>
        public void DeleteEntityTaxDistrictMillage(TaxDistrictMillage entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityTaxDistrictMillage(entity, securityToken, userName);
        }

        /// <summary>
        /// Async delete of a millage row; the task carries no result.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityTaxDistrictMillageAsync(TaxDistrictMillage entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityTaxDistrictMillageAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Torren records use the same list, lookup, change, add and delete sequence; the security
        /// token and user name are forwarded unchanged on each call because this class stores
        /// neither value between calls.
        /// </summary>
        public System.Collections.Generic.List<Torren> GetAllEntitiesTorren(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesTorren(securityToken, userName);
        }

        /// <summary>
        /// Async list of all Torren records, returned as the channel's task.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Torren>> GetAllEntitiesTorrenAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesTorrenAsync(securityToken, userName);
        }

        /// <summary>
        /// For example, GetByIdTorren(42, token, name) reaches the service as GetByIdTorren(42,
        /// token, name); the reply is returned unchanged.
        /// </summary>
        public Torren GetByIdTorren(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdTorren(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Torren> GetByIdTorrenAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdTorrenAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Change call for a Torren record; reading the returned object gives the service's view
        /// after the update.
        /// </summary>
        public Torren ChangeEntityTorren(Torren entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityTorren(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<Torren> ChangeEntityTorrenAsync(Torren entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityTorrenAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a Torren record through the service.
        /// </summary>
        public Torren AddEntityTorren(Torren entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityTorren(entity, securityToken, userName);
        }

        /// <summary>
        /// Async add; a communication failure can leave the client in the Faulted state, after
        /// which it has to be replaced before further calls.
        /// </summary>
        public System.Threading.Tasks.Task<Torren> AddEntityTorrenAsync(Torren entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityTorrenAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a Torren record; the whole entity is serialized into the request.
        /// </summary>
        public void DeleteEntityTorren(Torren entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityTorren(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityTorrenAsync(Torren entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityTorrenAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// TorrenMemorial operations mirror the Torren ones, forwarding each argument in the same
        /// position it was received.
        /// </summary>
        public System.Collections.Generic.List<TorrenMemorial> GetAllEntitiesTorrenMemorial(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesTorrenMemorial(securityToken, userName);
        }

        /// <summary>
        /// Async list of memorial rows, with no paging here, so the reply holds every row the
        /// service returns.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<TorrenMemorial>> GetAllEntitiesTorrenMemorialAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesTorrenMemorialAsync(securityToken, userName);
        }

        /// <summary>
        /// Memorial lookup by long Id.
        /// </summary>
        public TorrenMemorial GetByIdTorrenMemorial(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdTorrenMemorial(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<TorrenMemorial> GetByIdTorrenMemorialAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdTorrenMemorialAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Sends a changed memorial and returns the service's copy of it.
        /// </summary>
        public TorrenMemorial ChangeEntityTorrenMemorial(TorrenMemorial entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityTorrenMemorial(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<TorrenMemorial> ChangeEntityTorrenMemorialAsync(TorrenMemorial entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityTorrenMemorialAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a memorial row; nothing is filled in on the entity before it is sent.
        /// </summary>
        public TorrenMemorial AddEntityTorrenMemorial(TorrenMemorial entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityTorrenMemorial(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<TorrenMemorial> AddEntityTorrenMemorialAsync(TorrenMemorial entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityTorrenMemorialAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Removes a memorial row; errors arrive as exceptions from the channel.
        /// </summary>
        public void DeleteEntityTorrenMemorial(TorrenMemorial entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityTorrenMemorial(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityTorrenMemorialAsync(TorrenMemorial entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityTorrenMemorialAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// TorrenParty operations keep the same shape; a caller running both a Torren and its
        /// parties must order the calls itself, because each call here is a separate request with
        /// no shared transaction.
        /// </summary>
        public System.Collections.Generic.List<TorrenParty> GetAllEntitiesTorrenParty(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesTorrenParty(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<TorrenParty>> GetAllEntitiesTorrenPartyAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesTorrenPartyAsync(securityToken, userName);
        }

        /// <summary>
        /// Party lookup by long Id, returned as received from the service.
        /// </summary>
        public TorrenParty GetByIdTorrenParty(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdTorrenParty(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<TorrenParty> GetByIdTorrenPartyAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdTorrenPartyAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Updates a party and returns the service's reply.
        /// </summary>
        public TorrenParty ChangeEntityTorrenParty(TorrenParty entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityTorrenParty(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<TorrenParty> ChangeEntityTorrenPartyAsync(TorrenParty entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityTorrenPartyAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a party record through the channel.
        /// </summary>
        public TorrenParty AddEntityTorrenParty(TorrenParty entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityTorrenParty(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<TorrenParty> AddEntityTorrenPartyAsync(TorrenParty entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityTorrenPartyAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a party record by sending the whole entity.
        /// </summary>
        public void DeleteEntityTorrenParty(TorrenParty entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityTorrenParty(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityTorrenPartyAsync(TorrenParty entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityTorrenPartyAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// User operations follow the same pattern; user records pass through this client like any
        /// other entity, with no extra handling.
        /// </summary>
        public System.Collections.Generic.List<User> GetAllEntitiesUser(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesUser(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<User>> GetAllEntitiesUserAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesUserAsync(securityToken, userName);
        }

        /// <summary>
        /// Fetches one User by Id; the userName argument identifies the caller and is separate from
        /// the user being fetched.
        /// </summary>
        public User GetByIdUser(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdUser(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<User> GetByIdUserAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdUserAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Updates a user; the entity argument and the userName string are distinct values sent
        /// side by side.
        /// </summary>
        public User ChangeEntityUser(User entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityUser(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<User> ChangeEntityUserAsync(User entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityUserAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a user through the service and returns the reply object.
        /// </summary>
        public User AddEntityUser(User entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityUser(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<User> AddEntityUserAsync(User entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityUserAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a user; whether that is allowed for the calling token is up to the service.
        /// </summary>
        public void DeleteEntityUser(User entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityUser(entity, securityToken, userName);
        }

        /// <summary>
        /// Async delete of a user; observe the task to catch faults.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityUserAsync(User entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityUserAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// UserPreference operations use the same list, lookup, change, add and delete calls.
        /// </summary>
        public System.Collections.Generic.List<UserPreference> GetAllEntitiesUserPreference(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesUserPreference(securityToken, userName);
        }

        /// <summary>
        /// Async fetch of every preference row the service returns, not only those of the calling
        /// user, unless the service filters them.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<UserPreference>> GetAllEntitiesUserPreferenceAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesUserPreferenceAsync(securityToken, userName);
        }

        /// <summary>
        /// Preference lookup by long key.
        /// </summary>
        public UserPreference GetByIdUserPreference(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdUserPreference(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<UserPreference> GetByIdUserPreferenceAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdUserPreferenceAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Update of one preference row; the result is the service's version.
        /// </summary>
        public UserPreference ChangeEntityUserPreference(UserPreference entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityUserPreference(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<UserPreference> ChangeEntityUserPreferenceAsync(UserPreference entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityUserPreferenceAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a preference row.
        /// </summary>
        public UserPreference AddEntityUserPreference(UserPreference entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityUserPreference(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<UserPreference> AddEntityUserPreferenceAsync(UserPreference entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityUserPreferenceAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a preference row with no return value.
        /// </summary>
        public void DeleteEntityUserPreference(UserPreference entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityUserPreference(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityUserPreferenceAsync(UserPreference entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityUserPreferenceAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// UserRole operations repeat the shape; no role checks happen in this client, since the
        /// token is only carried along.
        /// </summary>
        public System.Collections.Generic.List<UserRole> GetAllEntitiesUserRole(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesUserRole(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<UserRole>> GetAllEntitiesUserRoleAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesUserRoleAsync(securityToken, userName);
        }

        /// <summary>
        /// Role lookup by long Id.
        /// </summary>
        public UserRole GetByIdUserRole(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdUserRole(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<UserRole> GetByIdUserRoleAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdUserRoleAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Updates a role and returns what the service sends back.
        /// </summary>
        public UserRole ChangeEntityUserRole(UserRole entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityUserRole(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<UserRole> ChangeEntityUserRoleAsync(UserRole entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityUserRoleAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a role through the channel.
        /// </summary>
        public UserRole AddEntityUserRole(UserRole entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityUserRole(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<UserRole> AddEntityUserRoleAsync(UserRole entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityUserRoleAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a role; a fault from the service becomes an exception here.
        /// </summary>
        public void DeleteEntityUserRole(UserRole entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityUserRole(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityUserRoleAsync(UserRole entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityUserRoleAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// WebUser operations follow the same five-call pattern, each with a blocking and an async
        /// form.
        /// </summary>
        public System.Collections.Generic.List<WebUser> GetAllEntitiesWebUser(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesWebUser(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<WebUser>> GetAllEntitiesWebUserAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesWebUserAsync(securityToken, userName);
        }

        /// <summary>
        /// WebUser lookup by long Id, passed through unchecked.
        /// </summary>
        public WebUser GetByIdWebUser(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdWebUser(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<WebUser> GetByIdWebUserAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdWebUserAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Updates a web user and returns the service's reply.
        /// </summary>
        public WebUser ChangeEntityWebUser(WebUser entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityWebUser(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<WebUser> ChangeEntityWebUserAsync(WebUser entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityWebUserAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a web user.
        /// </summary>
        public WebUser AddEntityWebUser(WebUser entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityWebUser(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<WebUser> AddEntityWebUserAsync(WebUser entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityWebUserAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a web user by sending the full entity.
        /// </summary>
        public void DeleteEntityWebUser(WebUser entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityWebUser(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityWebUserAsync(WebUser entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityWebUserAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// WorkStation operations use the same list, lookup, change, add and delete calls.
        /// </summary>
        public System.Collections.Generic.List<WorkStation> GetAllEntitiesWorkStation(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesWorkStation(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkStation>> GetAllEntitiesWorkStationAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesWorkStationAsync(securityToken, userName);
        }

        /// <summary>
        /// Workstation lookup by long Id.
        /// </summary>
        public WorkStation GetByIdWorkStation(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdWorkStation(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<WorkStation> GetByIdWorkStationAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdWorkStationAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Updates a workstation; the returned object reflects the service's answer.
        /// </summary>
        public WorkStation ChangeEntityWorkStation(WorkStation entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityWorkStation(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<WorkStation> ChangeEntityWorkStationAsync(WorkStation entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityWorkStationAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a workstation through the channel.
        /// </summary>
        public WorkStation AddEntityWorkStation(WorkStation entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityWorkStation(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<WorkStation> AddEntityWorkStationAsync(WorkStation entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityWorkStationAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a workstation; if printer rows refer to it, the outcome depends on the service.
        /// </summary>
        public void DeleteEntityWorkStation(WorkStation entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityWorkStation(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityWorkStationAsync(WorkStation entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityWorkStationAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// WorkStationPrinter operations mirror the workstation ones, and adding a printer row and
        /// its workstation takes separate requests that the caller orders.
        /// </summary>
        public System.Collections.Generic.List<WorkStationPrinter> GetAllEntitiesWorkStationPrinter(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesWorkStationPrinter(securityToken, userName);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<WorkStationPrinter>> GetAllEntitiesWorkStationPrinterAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesWorkStationPrinterAsync(securityToken, userName);
        }

        /// <summary>
        /// Printer row lookup by long Id.
        /// </summary>
        public WorkStationPrinter GetByIdWorkStationPrinter(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdWorkStationPrinter(Id, securityToken, userName);
        }

        public System.Threading.Tasks.Task<WorkStationPrinter> GetByIdWorkStationPrinterAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdWorkStationPrinterAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Updates a printer row and returns the reply.
        /// </summary>
        public WorkStationPrinter ChangeEntityWorkStationPrinter(WorkStationPrinter entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityWorkStationPrinter(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<WorkStationPrinter> ChangeEntityWorkStationPrinterAsync(WorkStationPrinter entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityWorkStationPrinterAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Adds a printer row through the service.
        /// </summary>
        public WorkStationPrinter AddEntityWorkStationPrinter(WorkStationPrinter entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityWorkStationPrinter(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task<WorkStationPrinter> AddEntityWorkStationPrinterAsync(WorkStationPrinter entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityWorkStationPrinterAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// Deletes a printer row with no return value.
        /// </summary>
        public void DeleteEntityWorkStationPrinter(WorkStationPrinter entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityWorkStationPrinter(entity, securityToken, userName);
        }

        public System.Threading.Tasks.Task DeleteEntityWorkStationPrinterAsync(WorkStationPrinter entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityWorkStationPrinterAsync(entity, securityToken, userName);
        }

        /// <summary>
        /// ZipCode operations offer a full-list read, an Id lookup and a change call, each
        /// forwarded the same way.
        /// </summary>
        public System.Collections.Generic.List<ZipCode> GetAllEntitiesZipCode(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesZipCode(securityToken, userName);
        }

        /// <summary>
        /// Async fetch of all zip codes in one message, limited by the binding's message size
        /// settings.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ZipCode>> GetAllEntitiesZipCodeAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesZipCodeAsync(securityToken, userName);
        }

        /// <summary>
        /// Zip code lookup by long Id; a string postal code cannot be passed here, only the numeric
        /// key.
        /// </summary>
        public ZipCode GetByIdZipCode(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdZipCode(Id, securityToken, userName);
        }

        /// <summary>
        /// Async zip code lookup, returned as the channel's task.
        /// </summary>
        public System.Threading.Tasks.Task<ZipCode> GetByIdZipCodeAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdZipCodeAsync(Id, securityToken, userName);
        }

        /// <summary>
        /// Updates a zip code and returns the service's reply object.
        /// </summary>
        public ZipCode ChangeEntityZipCode(ZipCode entity, string securityToken, string userName)
        {
            // Blocking call: the calling thread waits here for the service's reply or until the
            // binding's send timeout throws.
            return base.Channel.ChangeEntityZipCode(entity, securityToken, userName);
        }
    }
}
