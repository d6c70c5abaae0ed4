
/*
 * Gives client code typed create, read, update and delete calls for many domain entity types
 * (jurisdictions, jurisdiction rates, log records, login history, lookup lists, kiosk state codes,
 * nicknames, orders, order email subscriptions and several document kinds) over a WCF service
 * contract. Each method hands its arguments unchanged to the Channel of the
 * ClientBase<IMainModuleService> base class and returns whatever that channel returns, so
 * transport, serialization and any fault handling come from WCF and the service, not from this
 * class. Each operation comes as a blocking method and a Task-returning twin with the same
 * parameters. Every call carries a securityToken and a userName, forwarded as given, and this
 * class keeps no state of its own between calls.
 */
namespace Landmark.ServiceAgents
{
public partial class MainModuleServiceClient : System.ServiceModel.ClientBase<IMainModuleService>, IMainModuleService {
    
    /// <summary>
    /// Removes a Jurisdiction through the service; being void, it reports nothing back, so a failed
    /// delete can only show up as an exception raised by the channel call.
    /// </summary>
    public void DeleteEntityJurisdiction(Landmark.Domain.MainModule.Entities.Jurisdiction entity, string securityToken, string userName) {
        // base.Channel is the WCF proxy that ClientBase builds from the configured endpoint; if
        // the client is already faulted or closed, this call throws instead of reaching the
        // service.
        base.Channel.DeleteEntityJurisdiction(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Task-returning twin of DeleteEntityJurisdiction: it returns the channel's task directly
    /// without awaiting it, so the caller must await or otherwise observe the task to see
    /// completion or any service fault.
    /// </summary>
    public System.Threading.Tasks.Task DeleteEntityJurisdictionAsync(Landmark.Domain.MainModule.Entities.Jurisdiction entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityJurisdictionAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Fetches every JurisdictionRate the service returns as one List, with no paging or filtering
    /// on this side; a large result arrives as a single reply message.
    /// </summary>
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.JurisdictionRate> GetAllEntitiesJurisdictionRate(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesJurisdictionRate(securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous form of GetAllEntitiesJurisdictionRate; the task's result is the same List the
    /// blocking call would return, produced by deserializing the service reply.
    /// </summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.JurisdictionRate>> GetAllEntitiesJurisdictionRateAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesJurisdictionRateAsync(securityToken, userName);
    }
    
    /// <summary>
    /// Looks up one JurisdictionRate by its long key; what comes back for an Id with no match, such
    /// as null or a fault, is decided by the service, not by this wrapper.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.JurisdictionRate GetByIdJurisdictionRate(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdJurisdictionRate(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Same lookup as GetByIdJurisdictionRate, returned as a task; the Id is passed through
    /// unchecked, so zero or negative keys still reach the service.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.JurisdictionRate> GetByIdJurisdictionRateAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdJurisdictionRateAsync(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Sends an edited JurisdictionRate and returns the instance built from the service reply,
    /// which is a separate object from the argument, so callers wanting the saved state should use
    /// the return value.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.JurisdictionRate ChangeEntityJurisdictionRate(Landmark.Domain.MainModule.Entities.JurisdictionRate entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityJurisdictionRate(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous update of a JurisdictionRate; the argument object is not updated when the task
    /// completes, only the task result reflects the reply.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.JurisdictionRate> ChangeEntityJurisdictionRateAsync(Landmark.Domain.MainModule.Entities.JurisdictionRate entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityJurisdictionRateAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Creates a JurisdictionRate on the service side and returns the reply's instance, which is
    /// where any values filled in by the service would appear, rather than on the argument passed
    /// in.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.JurisdictionRate AddEntityJurisdictionRate(Landmark.Domain.MainModule.Entities.JurisdictionRate entity, string securityToken, string userName) {
        return base.Channel.AddEntityJurisdictionRate(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Task-returning form of AddEntityJurisdictionRate; calling it twice with the same entity
    /// sends two separate add requests, since nothing here detects duplicates.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.JurisdictionRate> AddEntityJurisdictionRateAsync(Landmark.Domain.MainModule.Entities.JurisdictionRate entity, string securityToken, string userName) {
        return base.Channel.AddEntityJurisdictionRateAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Deletes a JurisdictionRate by sending the whole entity, not just its key, so the caller
    /// needs an entity instance, for example one obtained from GetByIdJurisdictionRate.
    /// </summary>
    public void DeleteEntityJurisdictionRate(Landmark.Domain.MainModule.Entities.JurisdictionRate entity, string securityToken, string userName) {
        base.Channel.DeleteEntityJurisdictionRate(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous delete of a JurisdictionRate; the plain Task carries no result, only completion
    /// or a fault.
    /// </summary>
    public System.Threading.Tasks.Task DeleteEntityJurisdictionRateAsync(Landmark.Domain.MainModule.Entities.JurisdictionRate entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityJurisdictionRateAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Lists all LogInfo records the service returns in one call; an empty service result comes
    /// back as whatever the reply deserializes to.
    /// </summary>
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.LogInfo> GetAllEntitiesLogInfo(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesLogInfo(securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous LogInfo listing; the returned task is the channel's own, not wrapped or awaited
    /// here.
    /// </summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.LogInfo>> GetAllEntitiesLogInfoAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesLogInfoAsync(securityToken, userName);
    }
    
    /// <summary>
    /// Reads a single LogInfo by long Id, forwarding the token and user name with the key.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.LogInfo GetByIdLogInfo(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdLogInfo(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Task-based single LogInfo read, same arguments as the blocking form.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LogInfo> GetByIdLogInfoAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdLogInfoAsync(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Updates a LogInfo record and returns the service's version of it from the reply.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.LogInfo ChangeEntityLogInfo(Landmark.Domain.MainModule.Entities.LogInfo entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityLogInfo(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous LogInfo update; the result is available once the task completes.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LogInfo> ChangeEntityLogInfoAsync(Landmark.Domain.MainModule.Entities.LogInfo entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityLogInfoAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Adds a LogInfo record; the returned object comes from the reply, not the argument.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.LogInfo AddEntityLogInfo(Landmark.Domain.MainModule.Entities.LogInfo entity, string securityToken, string userName) {
        return base.Channel.AddEntityLogInfo(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous LogInfo add, forwarding entity, token and user name unchanged.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LogInfo> AddEntityLogInfoAsync(Landmark.Domain.MainModule.Entities.LogInfo entity, string securityToken, string userName) {
        return base.Channel.AddEntityLogInfoAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Deletes a LogInfo record; no value is returned, so success is signalled only by the absence
    /// of an exception.
    /// </summary>
    public void DeleteEntityLogInfo(Landmark.Domain.MainModule.Entities.LogInfo entity, string securityToken, string userName) {
        base.Channel.DeleteEntityLogInfo(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous LogInfo delete; observe the task to catch a failed delete.
    /// </summary>
    public System.Threading.Tasks.Task DeleteEntityLogInfoAsync(Landmark.Domain.MainModule.Entities.LogInfo entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityLogInfoAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Gets every LoginHistory entry the service provides as a single List, with the same
    /// credential pair as every other call here.
    /// </summary>
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.LoginHistory> GetAllEntitiesLoginHistory(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesLoginHistory(securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous LoginHistory listing mirroring GetAllEntitiesLoginHistory.
    /// </summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.LoginHistory>> GetAllEntitiesLoginHistoryAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesLoginHistoryAsync(securityToken, userName);
    }
    
    /// <summary>
    /// Fetches one LoginHistory by long key through the channel.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.LoginHistory GetByIdLoginHistory(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdLoginHistory(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Task-returning single LoginHistory lookup.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LoginHistory> GetByIdLoginHistoryAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdLoginHistoryAsync(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Saves changes to a LoginHistory entry; use the returned instance for the state the service
    /// sent back.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.LoginHistory ChangeEntityLoginHistory(Landmark.Domain.MainModule.Entities.LoginHistory entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityLoginHistory(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous LoginHistory update.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LoginHistory> ChangeEntityLoginHistoryAsync(Landmark.Domain.MainModule.Entities.LoginHistory entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityLoginHistoryAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Creates a LoginHistory entry via the service and returns the reply's copy.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.LoginHistory AddEntityLoginHistory(Landmark.Domain.MainModule.Entities.LoginHistory entity, string securityToken, string userName) {
        return base.Channel.AddEntityLoginHistory(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Task-returning LoginHistory add.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LoginHistory> AddEntityLoginHistoryAsync(Landmark.Domain.MainModule.Entities.LoginHistory entity, string securityToken, string userName) {
        return base.Channel.AddEntityLoginHistoryAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Removes a LoginHistory entry by passing the full entity.
    /// </summary>
    public void DeleteEntityLoginHistory(Landmark.Domain.MainModule.Entities.LoginHistory entity, string securityToken, string userName) {
        base.Channel.DeleteEntityLoginHistory(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous LoginHistory removal with a result-less Task.
    /// </summary>
    public System.Threading.Tasks.Task DeleteEntityLoginHistoryAsync(Landmark.Domain.MainModule.Entities.LoginHistory entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityLoginHistoryAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Retrieves all LookupList entries in one List; there is no client-side caching, so each call
    /// makes a fresh round trip.
    /// </summary>
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.LookupList> GetAllEntitiesLookupList(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesLookupList(securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous LookupList listing; each call is again a separate service request.
    /// </summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.LookupList>> GetAllEntitiesLookupListAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesLookupListAsync(securityToken, userName);
    }
    
    /// <summary>
    /// Single LookupList read by long Id.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.LookupList GetByIdLookupList(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdLookupList(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Task-based single LookupList read.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LookupList> GetByIdLookupListAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdLookupListAsync(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Updates a LookupList entry and returns the service's reply instance.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.LookupList ChangeEntityLookupList(Landmark.Domain.MainModule.Entities.LookupList entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityLookupList(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous LookupList update.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LookupList> ChangeEntityLookupListAsync(Landmark.Domain.MainModule.Entities.LookupList entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityLookupListAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Adds a LookupList entry; the return value holds what the service sent back.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.LookupList AddEntityLookupList(Landmark.Domain.MainModule.Entities.LookupList entity, string securityToken, string userName) {
        return base.Channel.AddEntityLookupList(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Task-returning LookupList add.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LookupList> AddEntityLookupListAsync(Landmark.Domain.MainModule.Entities.LookupList entity, string securityToken, string userName) {
        return base.Channel.AddEntityLookupListAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Deletes a LookupList entry; the service alone decides what happens to records that refer to
    /// it.
    /// </summary>
    public void DeleteEntityLookupList(Landmark.Domain.MainModule.Entities.LookupList entity, string securityToken, string userName) {
        base.Channel.DeleteEntityLookupList(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous LookupList delete.
    /// </summary>
    public System.Threading.Tasks.Task DeleteEntityLookupListAsync(Landmark.Domain.MainModule.Entities.LookupList entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityLookupListAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Lists every MarriageKioskStateCode from the service in a single reply.
    /// </summary>
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.MarriageKioskStateCode> GetAllEntitiesMarriageKioskStateCode(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesMarriageKioskStateCode(securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous listing of MarriageKioskStateCode entries.
    /// </summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.MarriageKioskStateCode>> GetAllEntitiesMarriageKioskStateCodeAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesMarriageKioskStateCodeAsync(securityToken, userName);
    }
    
    /// <summary>
    /// Reads one MarriageKioskStateCode by long Id.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.MarriageKioskStateCode GetByIdMarriageKioskStateCode(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdMarriageKioskStateCode(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Task-based read of one MarriageKioskStateCode.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.MarriageKioskStateCode> GetByIdMarriageKioskStateCodeAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdMarriageKioskStateCodeAsync(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Updates a MarriageKioskStateCode and returns the reply's instance.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.MarriageKioskStateCode ChangeEntityMarriageKioskStateCode(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityMarriageKioskStateCode(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous MarriageKioskStateCode update.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.MarriageKioskStateCode> ChangeEntityMarriageKioskStateCodeAsync(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityMarriageKioskStateCodeAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Creates a MarriageKioskStateCode through the channel.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.MarriageKioskStateCode AddEntityMarriageKioskStateCode(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode entity, string securityToken, string userName) {
        return base.Channel.AddEntityMarriageKioskStateCode(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Task-returning MarriageKioskStateCode creation.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.MarriageKioskStateCode> AddEntityMarriageKioskStateCodeAsync(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode entity, string securityToken, string userName) {
        return base.Channel.AddEntityMarriageKioskStateCodeAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Deletes a MarriageKioskStateCode by sending the entity.
    /// </summary>
    public void DeleteEntityMarriageKioskStateCode(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode entity, string securityToken, string userName) {
        base.Channel.DeleteEntityMarriageKioskStateCode(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous MarriageKioskStateCode delete.
    /// </summary>
    public System.Threading.Tasks.Task DeleteEntityMarriageKioskStateCodeAsync(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityMarriageKioskStateCodeAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Returns all Nickname entries delivered by the service as one List.
    /// </summary>
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Nickname> GetAllEntitiesNickname(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesNickname(securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous Nickname listing.
    /// </summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Nickname>> GetAllEntitiesNicknameAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesNicknameAsync(securityToken, userName);
    }
    
    /// <summary>
    /// Looks up a single Nickname by long key.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.Nickname GetByIdNickname(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdNickname(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Task-based Nickname lookup.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Nickname> GetByIdNicknameAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdNicknameAsync(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Updates a Nickname; the returned object, not the argument, reflects the service's answer.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.Nickname ChangeEntityNickname(Landmark.Domain.MainModule.Entities.Nickname entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityNickname(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous Nickname update.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Nickname> ChangeEntityNicknameAsync(Landmark.Domain.MainModule.Entities.Nickname entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityNicknameAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Adds a Nickname via the service.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.Nickname AddEntityNickname(Landmark.Domain.MainModule.Entities.Nickname entity, string securityToken, string userName) {
        return base.Channel.AddEntityNickname(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Task-returning Nickname add.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Nickname> AddEntityNicknameAsync(Landmark.Domain.MainModule.Entities.Nickname entity, string securityToken, string userName) {
        return base.Channel.AddEntityNicknameAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Removes a Nickname entry.
    /// </summary>
    public void DeleteEntityNickname(Landmark.Domain.MainModule.Entities.Nickname entity, string securityToken, string userName) {
        base.Channel.DeleteEntityNickname(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous Nickname removal.
    /// </summary>
    public System.Threading.Tasks.Task DeleteEntityNicknameAsync(Landmark.Domain.MainModule.Entities.Nickname entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityNicknameAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Fetches every Order in one call; the whole set, with whatever related data the service
    /// includes, travels in one reply, so message size grows with the number of orders.
    /// </summary>
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order> GetAllEntitiesOrder(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesOrder(securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous Order listing; the list is only usable after the task completes.
    /// </summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order>> GetAllEntitiesOrderAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesOrderAsync(securityToken, userName);
    }
    
    /// <summary>
    /// Loads a single Order by its long Id.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.Order GetByIdOrder(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdOrder(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Task-based single Order load.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetByIdOrderAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdOrderAsync(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Sends a modified Order to the service and returns the Order from the reply.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.Order ChangeEntityOrder(Landmark.Domain.MainModule.Entities.Order entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityOrder(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous Order update, forwarding the same three arguments.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> ChangeEntityOrderAsync(Landmark.Domain.MainModule.Entities.Order entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityOrderAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Creates an Order on the service and returns the reply's Order instance.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.Order AddEntityOrder(Landmark.Domain.MainModule.Entities.Order entity, string securityToken, string userName) {
        return base.Channel.AddEntityOrder(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Task-returning Order creation; concurrent calls are separate requests over the same client's
    /// channel.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> AddEntityOrderAsync(Landmark.Domain.MainModule.Entities.Order entity, string securityToken, string userName) {
        return base.Channel.AddEntityOrderAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Deletes an Order by passing the full entity to the service.
    /// </summary>
    public void DeleteEntityOrder(Landmark.Domain.MainModule.Entities.Order entity, string securityToken, string userName) {
        base.Channel.DeleteEntityOrder(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous Order delete with a plain Task result.
    /// </summary>
    public System.Threading.Tasks.Task DeleteEntityOrderAsync(Landmark.Domain.MainModule.Entities.Order entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityOrderAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Lists all OrderEmailSubscription records returned by the service.
    /// </summary>
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.OrderEmailSubscription> GetAllEntitiesOrderEmailSubscription(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesOrderEmailSubscription(securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous OrderEmailSubscription listing.
    /// </summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.OrderEmailSubscription>> GetAllEntitiesOrderEmailSubscriptionAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesOrderEmailSubscriptionAsync(securityToken, userName);
    }
    
    /// <summary>
    /// Reads one OrderEmailSubscription by long Id.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.OrderEmailSubscription GetByIdOrderEmailSubscription(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdOrderEmailSubscription(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Task-based read of one OrderEmailSubscription.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.OrderEmailSubscription> GetByIdOrderEmailSubscriptionAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdOrderEmailSubscriptionAsync(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Updates a DocumentGA entity and returns the version sent back by the service.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.DocumentGA ChangeEntityDocumentGA(Landmark.Domain.MainModule.Entities.DocumentGA entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityDocumentGA(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous DocumentGA update.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentGA> ChangeEntityDocumentGAAsync(Landmark.Domain.MainModule.Entities.DocumentGA entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityDocumentGAAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Adds a DocumentGA entity and returns the reply's instance.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.DocumentGA AddEntityDocumentGA(Landmark.Domain.MainModule.Entities.DocumentGA entity, string securityToken, string userName) {
        return base.Channel.AddEntityDocumentGA(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Task-returning DocumentGA add.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentGA> AddEntityDocumentGAAsync(Landmark.Domain.MainModule.Entities.DocumentGA entity, string securityToken, string userName) {
        return base.Channel.AddEntityDocumentGAAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Deletes a DocumentGA entity; nothing is returned.
    /// </summary>
    public void DeleteEntityDocumentGA(Landmark.Domain.MainModule.Entities.DocumentGA entity, string securityToken, string userName) {
        base.Channel.DeleteEntityDocumentGA(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous DocumentGA delete.
    /// </summary>
    public System.Threading.Tasks.Task DeleteEntityDocumentGAAsync(Landmark.Domain.MainModule.Entities.DocumentGA entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityDocumentGAAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Lists every DocumentGroup from the service in one List.
    /// </summary>
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentGroup> GetAllEntitiesDocumentGroup(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesDocumentGroup(securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous DocumentGroup listing.
    /// </summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentGroup>> GetAllEntitiesDocumentGroupAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesDocumentGroupAsync(securityToken, userName);
    }
    
    /// <summary>
    /// Reads one DocumentGroup by long key.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.DocumentGroup GetByIdDocumentGroup(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdDocumentGroup(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Task-based DocumentGroup read.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentGroup> GetByIdDocumentGroupAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdDocumentGroupAsync(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Updates a DocumentGroup and returns the reply's object.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.DocumentGroup ChangeEntityDocumentGroup(Landmark.Domain.MainModule.Entities.DocumentGroup entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityDocumentGroup(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous DocumentGroup update.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentGroup> ChangeEntityDocumentGroupAsync(Landmark.Domain.MainModule.Entities.DocumentGroup entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityDocumentGroupAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Creates a DocumentGroup via the channel.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.DocumentGroup AddEntityDocumentGroup(Landmark.Domain.MainModule.Entities.DocumentGroup entity, string securityToken, string userName) {
        return base.Channel.AddEntityDocumentGroup(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Task-returning DocumentGroup creation.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentGroup> AddEntityDocumentGroupAsync(Landmark.Domain.MainModule.Entities.DocumentGroup entity, string securityToken, string userName) {
        return base.Channel.AddEntityDocumentGroupAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Deletes a DocumentGroup by sending the entity.
    /// </summary>
    public void DeleteEntityDocumentGroup(Landmark.Domain.MainModule.Entities.DocumentGroup entity, string securityToken, string userName) {
        base.Channel.DeleteEntityDocumentGroup(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous DocumentGroup delete.
    /// </summary>
    public System.Threading.Tasks.Task DeleteEntityDocumentGroupAsync(Landmark.Domain.MainModule.Entities.DocumentGroup entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityDocumentGroupAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Returns all DocumentImage entities in a single reply; if the entities carry image data, the
    /// whole set travels in one message and is subject to the binding's message size limits.
    /// </summary>
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentImage> GetAllEntitiesDocumentImage(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesDocumentImage(securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous DocumentImage listing, with the same single-message reply.
    /// </summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentImage>> GetAllEntitiesDocumentImageAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesDocumentImageAsync(securityToken, userName);
    }
    
    /// <summary>
    /// Loads one DocumentImage by long Id, which keeps the reply to a single entity.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.DocumentImage GetByIdDocumentImage(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdDocumentImage(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Task-based single DocumentImage load.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentImage> GetByIdDocumentImageAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdDocumentImageAsync(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Sends an edited DocumentImage and returns the reply's instance.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.DocumentImage ChangeEntityDocumentImage(Landmark.Domain.MainModule.Entities.DocumentImage entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityDocumentImage(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous DocumentImage update.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentImage> ChangeEntityDocumentImageAsync(Landmark.Domain.MainModule.Entities.DocumentImage entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityDocumentImageAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Adds a DocumentImage through the service.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.DocumentImage AddEntityDocumentImage(Landmark.Domain.MainModule.Entities.DocumentImage entity, string securityToken, string userName) {
        return base.Channel.AddEntityDocumentImage(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Task-returning DocumentImage add.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentImage> AddEntityDocumentImageAsync(Landmark.Domain.MainModule.Entities.DocumentImage entity, string securityToken, string userName) {
        return base.Channel.AddEntityDocumentImageAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Deletes a DocumentImage by passing the full entity.
    /// </summary>
    public void DeleteEntityDocumentImage(Landmark.Domain.MainModule.Entities.DocumentImage entity, string securityToken, string userName) {
        base.Channel.DeleteEntityDocumentImage(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous DocumentImage delete.
    /// </summary>
    public System.Threading.Tasks.Task DeleteEntityDocumentImageAsync(Landmark.Domain.MainModule.Entities.DocumentImage entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityDocumentImageAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Lists all DocumentLegal entities in one List.
    /// </summary>
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegal> GetAllEntitiesDocumentLegal(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesDocumentLegal(securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous DocumentLegal listing.
    /// </summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegal>> GetAllEntitiesDocumentLegalAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesDocumentLegalAsync(securityToken, userName);
    }
    
    /// <summary>
    /// Reads a single DocumentLegal by long key.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.DocumentLegal GetByIdDocumentLegal(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdDocumentLegal(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Task-based DocumentLegal read.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegal> GetByIdDocumentLegalAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdDocumentLegalAsync(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Updates a DocumentLegal and returns the reply's version.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.DocumentLegal ChangeEntityDocumentLegal(Landmark.Domain.MainModule.Entities.DocumentLegal entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityDocumentLegal(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous DocumentLegal update.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegal> ChangeEntityDocumentLegalAsync(Landmark.Domain.MainModule.Entities.DocumentLegal entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityDocumentLegalAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Creates a DocumentLegal on the service side.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.DocumentLegal AddEntityDocumentLegal(Landmark.Domain.MainModule.Entities.DocumentLegal entity, string securityToken, string userName) {
        return base.Channel.AddEntityDocumentLegal(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Task-returning DocumentLegal creation.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegal> AddEntityDocumentLegalAsync(Landmark.Domain.MainModule.Entities.DocumentLegal entity, string securityToken, string userName) {
        return base.Channel.AddEntityDocumentLegalAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Removes a DocumentLegal entity.
    /// </summary>
    public void DeleteEntityDocumentLegal(Landmark.Domain.MainModule.Entities.DocumentLegal entity, string securityToken, string userName) {
        base.Channel.DeleteEntityDocumentLegal(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous DocumentLegal removal.
    /// </summary>
    public System.Threading.Tasks.Task DeleteEntityDocumentLegalAsync(Landmark.Domain.MainModule.Entities.DocumentLegal entity, string securityToken, string userName) {
        return base.Channel.DeleteEntityDocumentLegalAsync(entity, securityToken, userName);
    }
    
    /// <summary>
    /// Lists all DocumentLegalGA entities returned by the service.
    /// </summary>
    public System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalGA> GetAllEntitiesDocumentLegalGA(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesDocumentLegalGA(securityToken, userName);
    }
    
    /// <summary>
    /// Asynchronous DocumentLegalGA listing.
    /// </summary>
    public System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalGA>> GetAllEntitiesDocumentLegalGAAsync(string securityToken, string userName) {
        return base.Channel.GetAllEntitiesDocumentLegalGAAsync(securityToken, userName);
    }
    
    /// <summary>
    /// Reads one DocumentLegalGA by long Id.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.DocumentLegalGA GetByIdDocumentLegalGA(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdDocumentLegalGA(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Task-based DocumentLegalGA read.
    /// </summary>
    public System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalGA> GetByIdDocumentLegalGAAsync(long Id, string securityToken, string userName) {
        return base.Channel.GetByIdDocumentLegalGAAsync(Id, securityToken, userName);
    }
    
    /// <summary>
    /// Updates a DocumentLegalGA and returns the instance from the service reply; like every method
    /// here it forwards its arguments unchanged.
    /// </summary>
    public Landmark.Domain.MainModule.Entities.DocumentLegalGA ChangeEntityDocumentLegalGA(Landmark.Domain.MainModule.Entities.DocumentLegalGA entity, string securityToken, string userName) {
        return base.Channel.ChangeEntityDocumentLegalGA(entity, securityToken, userName);
    }
}
}
