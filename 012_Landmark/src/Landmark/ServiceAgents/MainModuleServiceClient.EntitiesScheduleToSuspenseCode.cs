/*
 * Forwards create, read, update and delete requests for schedules, histories, sequence numbers,
 * settings, source codes, streets, suspense records, order email subscriptions, order miscellaneou
 * records and overrides to a remote WCF service. Each public method passes its arguments unchanged
 * to the same-named operation on the channel that ClientBase<IMainModuleService> exposes as
 * Channel, and returns whatever that operation returns. The class holds no state of its own; the
 * only thing shared across calls is the channel owned by the base class. Every call carries a
 * securityToken and a userName, and the client neither checks nor caches them. Most operations
 * come in a blocking form and a Task-returning form that share the same wire contract.
 */
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Landmark.Domain.MainModule.Entities;


namespace Landmark.ServiceAgents
{
public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService
    {
        /// <summary>
        /// Requests all Schedule records the service returns for this call. The list is built fresh
        /// on the client from the reply, so changes made to it affect nothing on the server until
        /// an entity is sent back through ChangeEntitySchedule.
        /// </summary>
        public System.Collections.Generic.List<Schedule> GetAllEntitiesSchedule(string securityToken, string userName)
        {
            // Channel is the proxy ClientBase builds for IMainModuleService. The token and user
            // name travel with each request because this partial class stores neither between
            // calls.
            return base.Channel.GetAllEntitiesSchedule(securityToken, userName);
        }
        
        /// <summary>
        /// Task-returning twin of GetAllEntitiesSchedule. The channel's task is returned directly
        /// rather than awaited here, so completion and any communication fault are seen only by the
        /// code that awaits it.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Schedule>> GetAllEntitiesScheduleAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesScheduleAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Looks up a single Schedule by its long Id on the service side. No range or existence
        /// check is made here, so an Id such as 0 or a negative number reaches the service
        /// unchanged.
        /// </summary>
        public Schedule GetByIdSchedule(long Id, string securityToken, string userName)
        {
            // A blocking call, held to the binding's send timeout. If the reply does not arrive in
            // time, WCF raises a TimeoutException on this thread.
            return base.Channel.GetByIdSchedule(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Same lookup as GetByIdSchedule, but it does not block the calling thread. The result of
        /// the task is the object the service sent back.
        /// </summary>
        public System.Threading.Tasks.Task<Schedule> GetByIdScheduleAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdScheduleAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Sends the whole Schedule to the service to be updated and returns the service's copy.
        /// The argument is serialized, so edits the service makes appear only in the returned
        /// object, and callers should keep using that instance.
        /// </summary>
        public Schedule ChangeEntitySchedule(Schedule entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySchedule(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous form of ChangeEntitySchedule. The entity is serialized when the call is
        /// issued, so changing it after this method returns does not change what is sent.
        /// </summary>
        public System.Threading.Tasks.Task<Schedule> ChangeEntityScheduleAsync(Schedule entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityScheduleAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Inserts a new Schedule through the service. Values the service fills in during the
        /// insert are visible only in the returned instance, never in the entity that was passed
        /// in.
        /// </summary>
        public Schedule AddEntitySchedule(Schedule entity, string securityToken, string userName)
        {
            return base.Channel.AddEntitySchedule(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Awaitable form of AddEntitySchedule. Awaiting the task yields the stored entity as the
        /// service returns it.
        /// </summary>
        public System.Threading.Tasks.Task<Schedule> AddEntityScheduleAsync(Schedule entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityScheduleAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// The entire entity is serialized and sent, not just its Id. Because the method returns
        /// void, a failure reaches the caller only as an exception thrown out of the channel call.
        /// </summary>
        public void DeleteEntitySchedule(Schedule entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntitySchedule(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Returns a non-generic Task, so awaiting it is the only way to learn whether the delete
        /// finished or faulted.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityScheduleAsync(Schedule entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityScheduleAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Fetches all ScheduleHistory records as one list in a single reply. A large table
        /// therefore arrives in full and is bounded by the binding's message size limits.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ScheduleHistory> GetAllEntitiesScheduleHistory(string securityToken, string userName)
        {
            // A communication error on any call can move the underlying client into the Faulted
            // state. After that, further calls through Channel on this instance throw until a new
            // client is created.
            return base.Channel.GetAllEntitiesScheduleHistory(securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking form of GetAllEntitiesScheduleHistory, which returns the channel's task
        /// unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ScheduleHistory>> GetAllEntitiesScheduleHistoryAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesScheduleHistoryAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Fetches one ScheduleHistory by Id. Whatever the service returns for an Id that matches
        /// nothing is handed back without any check here.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.ScheduleHistory GetByIdScheduleHistory(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdScheduleHistory(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous form of GetByIdScheduleHistory, suited to UI or request threads that must
        /// not block on the network.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ScheduleHistory> GetByIdScheduleHistoryAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdScheduleHistoryAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Updates a ScheduleHistory through the service. As with the other Change methods, the
        /// returned object, not the argument, reflects the state the service holds after the call.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.ScheduleHistory ChangeEntityScheduleHistory(Landmark.Domain.MainModule.Entities.ScheduleHistory entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityScheduleHistory(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Task-based update of a ScheduleHistory. The result is available only after the task
        /// completes.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ScheduleHistory> ChangeEntityScheduleHistoryAsync(Landmark.Domain.MainModule.Entities.ScheduleHistory entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityScheduleHistoryAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Adds a ScheduleHistory and returns the service's copy of it. Calling this twice with the
        /// same object sends two separate insert requests, because no duplicate check is made on
        /// the client.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.ScheduleHistory AddEntityScheduleHistory(Landmark.Domain.MainModule.Entities.ScheduleHistory entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityScheduleHistory(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Awaitable insert of a ScheduleHistory, passed straight through to the channel.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ScheduleHistory> AddEntityScheduleHistoryAsync(Landmark.Domain.MainModule.Entities.ScheduleHistory entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityScheduleHistoryAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Removes a ScheduleHistory by sending the full entity to the service. Nothing is
        /// returned, so success is signalled only by the absence of an exception.
        /// </summary>
        public void DeleteEntityScheduleHistory(Landmark.Domain.MainModule.Entities.ScheduleHistory entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityScheduleHistory(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous delete of a ScheduleHistory. Awaiting the returned task surfaces any fault
        /// from the call.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityScheduleHistoryAsync(Landmark.Domain.MainModule.Entities.ScheduleHistory entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityScheduleHistoryAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Lists every SearchHistory the service returns. The securityToken and userName are
        /// forwarded as given, and whether the list depends on them is decided by the service.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SearchHistory> GetAllEntitiesSearchHistory(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSearchHistory(securityToken, userName);
        }
        
        /// <summary>
        /// Task form of GetAllEntitiesSearchHistory. The task is not awaited here, so no
        /// synchronization context is captured by this method.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SearchHistory>> GetAllEntitiesSearchHistoryAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSearchHistoryAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Retrieves one SearchHistory by its long Id through a single blocking round trip.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SearchHistory GetByIdSearchHistory(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSearchHistory(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking single-record read of a SearchHistory.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SearchHistory> GetByIdSearchHistoryAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSearchHistoryAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Sends an updated SearchHistory and returns the version the service holds afterwards.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SearchHistory ChangeEntitySearchHistory(Landmark.Domain.MainModule.Entities.SearchHistory entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySearchHistory(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous update of a SearchHistory, with the service's copy as the task's result.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SearchHistory> ChangeEntitySearchHistoryAsync(Landmark.Domain.MainModule.Entities.SearchHistory entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySearchHistoryAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Creates a SearchHistory on the service. Use the returned object for later Change or
        /// Delete calls, since it carries whatever the service assigned.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SearchHistory AddEntitySearchHistory(Landmark.Domain.MainModule.Entities.SearchHistory entity, string securityToken, string userName)
        {
            return base.Channel.AddEntitySearchHistory(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Task-returning insert of a SearchHistory.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SearchHistory> AddEntitySearchHistoryAsync(Landmark.Domain.MainModule.Entities.SearchHistory entity, string securityToken, string userName)
        {
            return base.Channel.AddEntitySearchHistoryAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Deletes a SearchHistory by passing the whole serialized entity to the service.
        /// </summary>
        public void DeleteEntitySearchHistory(Landmark.Domain.MainModule.Entities.SearchHistory entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntitySearchHistory(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Awaitable delete of a SearchHistory. Its completion signals that the service call has
        /// ended.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntitySearchHistoryAsync(Landmark.Domain.MainModule.Entities.SearchHistory entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntitySearchHistoryAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Reads all SequenceNumber records in one call. The list is a client-side snapshot and
        /// does not follow later changes on the server.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SequenceNumber> GetAllEntitiesSequenceNumber(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSequenceNumber(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous listing of SequenceNumber records.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SequenceNumber>> GetAllEntitiesSequenceNumberAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSequenceNumberAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Loads a single SequenceNumber by Id. Each call is a fresh round trip, with nothing
        /// cached between calls.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SequenceNumber GetByIdSequenceNumber(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSequenceNumber(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Task form of GetByIdSequenceNumber.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SequenceNumber> GetByIdSequenceNumberAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSequenceNumberAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Sends a changed SequenceNumber to the service and returns the stored result. When two
        /// clients change the same record, the outcome is decided by the service, because this
        /// method only forwards the call.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SequenceNumber ChangeEntitySequenceNumber(Landmark.Domain.MainModule.Entities.SequenceNumber entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySequenceNumber(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous update of a SequenceNumber through the same channel operation family.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SequenceNumber> ChangeEntitySequenceNumberAsync(Landmark.Domain.MainModule.Entities.SequenceNumber entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySequenceNumberAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Adds a SequenceNumber and returns the service's copy, including any values it set.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SequenceNumber AddEntitySequenceNumber(Landmark.Domain.MainModule.Entities.SequenceNumber entity, string securityToken, string userName)
        {
            return base.Channel.AddEntitySequenceNumber(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Awaitable insert of a SequenceNumber.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SequenceNumber> AddEntitySequenceNumberAsync(Landmark.Domain.MainModule.Entities.SequenceNumber entity, string securityToken, string userName)
        {
            return base.Channel.AddEntitySequenceNumberAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Deletes a SequenceNumber. Exceptions from the channel propagate unchanged to the caller.
        /// </summary>
        public void DeleteEntitySequenceNumber(Landmark.Domain.MainModule.Entities.SequenceNumber entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntitySequenceNumber(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Task-based delete of a SequenceNumber. Callers must await it to observe a failure.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntitySequenceNumberAsync(Landmark.Domain.MainModule.Entities.SequenceNumber entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntitySequenceNumberAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Fetches every Setting in one list. Callers that read a setting often keep their own
        /// copy, because each call here goes over the wire again.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Setting> GetAllEntitiesSetting(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSetting(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous fetch of all Setting records.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Setting>> GetAllEntitiesSettingAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSettingAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Reads one Setting by its long Id from the service.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Setting GetByIdSetting(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSetting(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking read of a single Setting.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Setting> GetByIdSettingAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSettingAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Updates a Setting and returns what the service stored. The passed-in object stays as it
        /// was on the client.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Setting ChangeEntitySetting(Landmark.Domain.MainModule.Entities.Setting entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySetting(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous update of a Setting. The service's copy is the task's result.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Setting> ChangeEntitySettingAsync(Landmark.Domain.MainModule.Entities.Setting entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySettingAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Inserts a Setting and hands back the service's version of it.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Setting AddEntitySetting(Landmark.Domain.MainModule.Entities.Setting entity, string securityToken, string userName)
        {
            return base.Channel.AddEntitySetting(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Task form of AddEntitySetting.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Setting> AddEntitySettingAsync(Landmark.Domain.MainModule.Entities.Setting entity, string securityToken, string userName)
        {
            return base.Channel.AddEntitySettingAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Deletes a Setting by sending the full entity. No value comes back, only an exception on
        /// failure.
        /// </summary>
        public void DeleteEntitySetting(Landmark.Domain.MainModule.Entities.Setting entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntitySetting(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Awaitable delete of a Setting.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntitySettingAsync(Landmark.Domain.MainModule.Entities.Setting entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntitySettingAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Lists all SourceCode records the service returns as a freshly deserialized list.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SourceCode> GetAllEntitiesSourceCode(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSourceCode(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous listing of SourceCode records.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SourceCode>> GetAllEntitiesSourceCodeAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSourceCodeAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Loads one SourceCode by Id. The Id is passed as a long exactly as received.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SourceCode GetByIdSourceCode(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSourceCode(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking single read of a SourceCode.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SourceCode> GetByIdSourceCodeAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSourceCodeAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Sends a changed SourceCode and returns the service's resulting copy.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SourceCode ChangeEntitySourceCode(Landmark.Domain.MainModule.Entities.SourceCode entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySourceCode(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous update of a SourceCode.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SourceCode> ChangeEntitySourceCodeAsync(Landmark.Domain.MainModule.Entities.SourceCode entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySourceCodeAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Adds a SourceCode. The returned instance, not the argument, carries the values the
        /// service assigned.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SourceCode AddEntitySourceCode(Landmark.Domain.MainModule.Entities.SourceCode entity, string securityToken, string userName)
        {
            return base.Channel.AddEntitySourceCode(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Task-returning insert of a SourceCode.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SourceCode> AddEntitySourceCodeAsync(Landmark.Domain.MainModule.Entities.SourceCode entity, string securityToken, string userName)
        {
            return base.Channel.AddEntitySourceCodeAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Removes a SourceCode by passing the whole entity to the service.
        /// </summary>
        public void DeleteEntitySourceCode(Landmark.Domain.MainModule.Entities.SourceCode entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntitySourceCode(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Awaitable delete of a SourceCode. Faults surface when the task is awaited.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntitySourceCodeAsync(Landmark.Domain.MainModule.Entities.SourceCode entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntitySourceCodeAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Returns every Street as one list, so the full set is transferred on each call.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Street> GetAllEntitiesStreet(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesStreet(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous form of GetAllEntitiesStreet.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Street>> GetAllEntitiesStreetAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesStreetAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Looks up one Street by its long Id.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Street GetByIdStreet(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdStreet(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the single Street lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Street> GetByIdStreetAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdStreetAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Updates a Street and returns the service's stored copy for further use.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Street ChangeEntityStreet(Landmark.Domain.MainModule.Entities.Street entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityStreet(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous update of a Street.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Street> ChangeEntityStreetAsync(Landmark.Domain.MainModule.Entities.Street entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityStreetAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Inserts a Street and returns the service's version of the new record.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Street AddEntityStreet(Landmark.Domain.MainModule.Entities.Street entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityStreet(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Awaitable insert of a Street.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Street> AddEntityStreetAsync(Landmark.Domain.MainModule.Entities.Street entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityStreetAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Deletes a Street by sending the full entity. The call returns nothing on success.
        /// </summary>
        public void DeleteEntityStreet(Landmark.Domain.MainModule.Entities.Street entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityStreet(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Task-based delete of a Street.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityStreetAsync(Landmark.Domain.MainModule.Entities.Street entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityStreetAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Lists all SubscriptionHistory records in a single reply.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SubscriptionHistory> GetAllEntitiesSubscriptionHistory(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSubscriptionHistory(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous listing of SubscriptionHistory records.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SubscriptionHistory>> GetAllEntitiesSubscriptionHistoryAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSubscriptionHistoryAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Reads one SubscriptionHistory by Id through a blocking call.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SubscriptionHistory GetByIdSubscriptionHistory(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSubscriptionHistory(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking read of one SubscriptionHistory.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SubscriptionHistory> GetByIdSubscriptionHistoryAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSubscriptionHistoryAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Sends an updated SubscriptionHistory and returns the service's copy.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SubscriptionHistory ChangeEntitySubscriptionHistory(Landmark.Domain.MainModule.Entities.SubscriptionHistory entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySubscriptionHistory(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous update of a SubscriptionHistory.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SubscriptionHistory> ChangeEntitySubscriptionHistoryAsync(Landmark.Domain.MainModule.Entities.SubscriptionHistory entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySubscriptionHistoryAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Adds a SubscriptionHistory. Repeated calls with the same object create repeated insert
        /// requests.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SubscriptionHistory AddEntitySubscriptionHistory(Landmark.Domain.MainModule.Entities.SubscriptionHistory entity, string securityToken, string userName)
        {
            return base.Channel.AddEntitySubscriptionHistory(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Awaitable insert of a SubscriptionHistory.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SubscriptionHistory> AddEntitySubscriptionHistoryAsync(Landmark.Domain.MainModule.Entities.SubscriptionHistory entity, string securityToken, string userName)
        {
            return base.Channel.AddEntitySubscriptionHistoryAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Deletes a SubscriptionHistory. Any failure comes back as an exception from the channel.
        /// </summary>
        public void DeleteEntitySubscriptionHistory(Landmark.Domain.MainModule.Entities.SubscriptionHistory entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntitySubscriptionHistory(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Task-based delete of a SubscriptionHistory.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntitySubscriptionHistoryAsync(Landmark.Domain.MainModule.Entities.SubscriptionHistory entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntitySubscriptionHistoryAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Fetches every Suspense record as a list built from the reply.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Suspense> GetAllEntitiesSuspense(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSuspense(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous fetch of all Suspense records.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Suspense>> GetAllEntitiesSuspenseAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSuspenseAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Loads a single Suspense by its long Id.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Suspense GetByIdSuspense(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSuspense(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Task form of GetByIdSuspense.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Suspense> GetByIdSuspenseAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSuspenseAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Updates a Suspense and returns the service's resulting object, which should replace the
        /// caller's copy.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Suspense ChangeEntitySuspense(Landmark.Domain.MainModule.Entities.Suspense entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySuspense(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous update of a Suspense.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Suspense> ChangeEntitySuspenseAsync(Landmark.Domain.MainModule.Entities.Suspense entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntitySuspenseAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Inserts a Suspense and returns the copy the service stored.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Suspense AddEntitySuspense(Landmark.Domain.MainModule.Entities.Suspense entity, string securityToken, string userName)
        {
            return base.Channel.AddEntitySuspense(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Awaitable insert of a Suspense.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Suspense> AddEntitySuspenseAsync(Landmark.Domain.MainModule.Entities.Suspense entity, string securityToken, string userName)
        {
            return base.Channel.AddEntitySuspenseAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Deletes a Suspense by sending the full serialized entity.
        /// </summary>
        public void DeleteEntitySuspense(Landmark.Domain.MainModule.Entities.Suspense entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntitySuspense(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Task-based delete of a Suspense.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntitySuspenseAsync(Landmark.Domain.MainModule.Entities.Suspense entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntitySuspenseAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Lists all SuspenseCode records the service returns.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SuspenseCode> GetAllEntitiesSuspenseCode(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSuspenseCode(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous listing of SuspenseCode records.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SuspenseCode>> GetAllEntitiesSuspenseCodeAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesSuspenseCodeAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Reads one SuspenseCode by Id.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.SuspenseCode GetByIdSuspenseCode(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSuspenseCode(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking read of one SuspenseCode.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SuspenseCode> GetByIdSuspenseCodeAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdSuspenseCodeAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Updates an OrderEmailSubscription and returns the service's copy. As elsewhere, the
        /// argument itself is not modified by the call.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.OrderEmailSubscription ChangeEntityOrderEmailSubscription(Landmark.Domain.MainModule.Entities.OrderEmailSubscription entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityOrderEmailSubscription(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous update of an OrderEmailSubscription.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.OrderEmailSubscription> ChangeEntityOrderEmailSubscriptionAsync(Landmark.Domain.MainModule.Entities.OrderEmailSubscription entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityOrderEmailSubscriptionAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Adds an OrderEmailSubscription and returns the service's version of the new record.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.OrderEmailSubscription AddEntityOrderEmailSubscription(Landmark.Domain.MainModule.Entities.OrderEmailSubscription entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityOrderEmailSubscription(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Awaitable insert of an OrderEmailSubscription.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.OrderEmailSubscription> AddEntityOrderEmailSubscriptionAsync(Landmark.Domain.MainModule.Entities.OrderEmailSubscription entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityOrderEmailSubscriptionAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Deletes an OrderEmailSubscription by sending the full entity. Nothing is returned.
        /// </summary>
        public void DeleteEntityOrderEmailSubscription(Landmark.Domain.MainModule.Entities.OrderEmailSubscription entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityOrderEmailSubscription(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Task-based delete of an OrderEmailSubscription.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityOrderEmailSubscriptionAsync(Landmark.Domain.MainModule.Entities.OrderEmailSubscription entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityOrderEmailSubscriptionAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Lists all OrderMiscellaneou records in one reply.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.OrderMiscellaneou> GetAllEntitiesOrderMiscellaneou(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesOrderMiscellaneou(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous listing of OrderMiscellaneou records.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.OrderMiscellaneou>> GetAllEntitiesOrderMiscellaneouAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesOrderMiscellaneouAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Reads one OrderMiscellaneou by its long Id.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.OrderMiscellaneou GetByIdOrderMiscellaneou(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdOrderMiscellaneou(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Task form of the single OrderMiscellaneou lookup.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.OrderMiscellaneou> GetByIdOrderMiscellaneouAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdOrderMiscellaneouAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Updates an OrderMiscellaneou and returns the service's stored copy.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.OrderMiscellaneou ChangeEntityOrderMiscellaneou(Landmark.Domain.MainModule.Entities.OrderMiscellaneou entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityOrderMiscellaneou(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous update of an OrderMiscellaneou.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.OrderMiscellaneou> ChangeEntityOrderMiscellaneouAsync(Landmark.Domain.MainModule.Entities.OrderMiscellaneou entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityOrderMiscellaneouAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Inserts an OrderMiscellaneou. The returned instance holds the values the service
        /// assigned.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.OrderMiscellaneou AddEntityOrderMiscellaneou(Landmark.Domain.MainModule.Entities.OrderMiscellaneou entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityOrderMiscellaneou(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Awaitable insert of an OrderMiscellaneou.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.OrderMiscellaneou> AddEntityOrderMiscellaneouAsync(Landmark.Domain.MainModule.Entities.OrderMiscellaneou entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityOrderMiscellaneouAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Deletes an OrderMiscellaneou by sending the whole entity.
        /// </summary>
        public void DeleteEntityOrderMiscellaneou(Landmark.Domain.MainModule.Entities.OrderMiscellaneou entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityOrderMiscellaneou(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Task-based delete of an OrderMiscellaneou.
        /// </summary>
        public System.Threading.Tasks.Task DeleteEntityOrderMiscellaneouAsync(Landmark.Domain.MainModule.Entities.OrderMiscellaneou entity, string securityToken, string userName)
        {
            return base.Channel.DeleteEntityOrderMiscellaneouAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Lists every Override the service returns as a fresh client-side list.
        /// </summary>
        public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Override> GetAllEntitiesOverride(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesOverride(securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous listing of Override records.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Override>> GetAllEntitiesOverrideAsync(string securityToken, string userName)
        {
            return base.Channel.GetAllEntitiesOverrideAsync(securityToken, userName);
        }
        
        /// <summary>
        /// Loads one Override by Id through a blocking round trip.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Override GetByIdOverride(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdOverride(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Non-blocking read of one Override.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Override> GetByIdOverrideAsync(long Id, string securityToken, string userName)
        {
            return base.Channel.GetByIdOverrideAsync(Id, securityToken, userName);
        }
        
        /// <summary>
        /// Sends a changed Override and returns the service's copy after the update.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Override ChangeEntityOverride(Landmark.Domain.MainModule.Entities.Override entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityOverride(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Asynchronous update of an Override.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Override> ChangeEntityOverrideAsync(Landmark.Domain.MainModule.Entities.Override entity, string securityToken, string userName)
        {
            return base.Channel.ChangeEntityOverrideAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Inserts an Override and returns what the service stored.
        /// </summary>
        public Landmark.Domain.MainModule.Entities.Override AddEntityOverride(Landmark.Domain.MainModule.Entities.Override entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityOverride(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Awaitable insert of an Override.
        /// </summary>
        public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Override> AddEntityOverrideAsync(Landmark.Domain.MainModule.Entities.Override entity, string securityToken, string userName)
        {
            return base.Channel.AddEntityOverrideAsync(entity, securityToken, userName);
        }
        
        /// <summary>
        /// Deletes an Override synchronously. The calling thread waits on the channel, and failures
        /// arrive as exceptions.
        /// </summary>
        public void DeleteEntityOverride(Landmark.Domain.MainModule.Entities.Override entity, string securityToken, string userName)
        {
            base.Channel.DeleteEntityOverride(entity, securityToken, userName);
        }
    }
}
