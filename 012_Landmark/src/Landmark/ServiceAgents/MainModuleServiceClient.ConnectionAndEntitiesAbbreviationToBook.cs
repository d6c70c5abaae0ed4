using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading.Tasks;
using Landmark.Domain.MainModule.Entities;


namespace Landmark.ServiceAgents
{
public partial class MainModuleServiceClient : ClientBase<IMainModuleService>, IMainModuleService
{
    public EmailQueue ChangeEntityEmailQueue(EmailQueue entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityEmailQueue(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<EmailQueue> ChangeEntityEmailQueueAsync(EmailQueue entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityEmailQueueAsync(entity, securityToken, userName);
    }

    public EmailQueue AddEntityEmailQueue(EmailQueue entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityEmailQueue(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<EmailQueue> AddEntityEmailQueueAsync(EmailQueue entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityEmailQueueAsync(entity, securityToken, userName);
    }

    public void DeleteEntityEmailQueue(EmailQueue entity, string securityToken, string userName)
    {
        this.Channel.DeleteEntityEmailQueue(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task DeleteEntityEmailQueueAsync(EmailQueue entity, string securityToken, string userName)
    {
        return this.Channel.DeleteEntityEmailQueueAsync(entity, securityToken, userName);
    }

    public List<EmailType> GetAllEntitiesEmailType(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesEmailType(securityToken, userName);
    }

    public System.Threading.Tasks.Task<List<EmailType>> GetAllEntitiesEmailTypeAsync(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesEmailTypeAsync(securityToken, userName);
    }

    public EmailType GetByIdEmailType(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdEmailType(Id, securityToken, userName);
    }

    public System.Threading.Tasks.Task<EmailType> GetByIdEmailTypeAsync(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdEmailTypeAsync(Id, securityToken, userName);
    }

    public EmailType ChangeEntityEmailType(EmailType entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityEmailType(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<EmailType> ChangeEntityEmailTypeAsync(EmailType entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityEmailTypeAsync(entity, securityToken, userName);
    }

    public EmailType AddEntityEmailType(EmailType entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityEmailType(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<EmailType> AddEntityEmailTypeAsync(EmailType entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityEmailTypeAsync(entity, securityToken, userName);
    }

    public void DeleteEntityEmailType(EmailType entity, string securityToken, string userName)
    {
        this.Channel.DeleteEntityEmailType(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task DeleteEntityEmailTypeAsync(EmailType entity, string securityToken, string userName)
    {
        return this.Channel.DeleteEntityEmailTypeAsync(entity, securityToken, userName);
    }

    public List<Endorsement> GetAllEntitiesEndorsement(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesEndorsement(securityToken, userName);
    }

    public System.Threading.Tasks.Task<List<Endorsement>> GetAllEntitiesEndorsementAsync(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesEndorsementAsync(securityToken, userName);
    }

    public Endorsement GetByIdEndorsement(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdEndorsement(Id, securityToken, userName);
    }

    public System.Threading.Tasks.Task<Endorsement> GetByIdEndorsementAsync(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdEndorsementAsync(Id, securityToken, userName);
    }

    public bool Heartbeat()
    {
        return this.Channel.Heartbeat();
    }

    public System.Threading.Tasks.Task<bool> HeartbeatAsync()
    {
        return this.Channel.HeartbeatAsync();
    }

    public string GetWCFSiteVersion()
    {
        return this.Channel.GetWCFSiteVersion();
    }

    public System.Threading.Tasks.Task<string> GetWCFSiteVersionAsync()
    {
        return this.Channel.GetWCFSiteVersionAsync();
    }

    public void InitConnection(Landmark.Domain.MainModule.Entities.Business.LandmarkConnection connection)
    {
        this.Channel.InitConnection(connection);
    }

    public System.Threading.Tasks.Task InitConnectionAsync(Landmark.Domain.MainModule.Entities.Business.LandmarkConnection connection)
    {
        return this.Channel.InitConnectionAsync(connection);
    }

    public List<Abbreviation> GetAllEntitiesAbbreviation(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAbbreviation(securityToken, userName);
    }

    public System.Threading.Tasks.Task<List<Abbreviation>> GetAllEntitiesAbbreviationAsync(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAbbreviationAsync(securityToken, userName);
    }

    public Abbreviation GetByIdAbbreviation(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAbbreviation(Id, securityToken, userName);
    }

    public System.Threading.Tasks.Task<Abbreviation> GetByIdAbbreviationAsync(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAbbreviationAsync(Id, securityToken, userName);
    }

    public Abbreviation ChangeEntityAbbreviation(Abbreviation entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAbbreviation(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<Abbreviation> ChangeEntityAbbreviationAsync(Abbreviation entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAbbreviationAsync(entity, securityToken, userName);
    }

    public Abbreviation AddEntityAbbreviation(Abbreviation entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAbbreviation(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<Abbreviation> AddEntityAbbreviationAsync(Abbreviation entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAbbreviationAsync(entity, securityToken, userName);
    }

    public void DeleteEntityAbbreviation(Abbreviation entity, string securityToken, string userName)
    {
        this.Channel.DeleteEntityAbbreviation(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task DeleteEntityAbbreviationAsync(Abbreviation entity, string securityToken, string userName)
    {
        return this.Channel.DeleteEntityAbbreviationAsync(entity, securityToken, userName);
    }

    public List<AccountingLink> GetAllEntitiesAccountingLink(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAccountingLink(securityToken, userName);
    }

    public System.Threading.Tasks.Task<List<AccountingLink>> GetAllEntitiesAccountingLinkAsync(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAccountingLinkAsync(securityToken, userName);
    }

    public AccountingLink GetByIdAccountingLink(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAccountingLink(Id, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AccountingLink> GetByIdAccountingLinkAsync(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAccountingLinkAsync(Id, securityToken, userName);
    }

    public AccountingLink ChangeEntityAccountingLink(AccountingLink entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAccountingLink(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AccountingLink> ChangeEntityAccountingLinkAsync(AccountingLink entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAccountingLinkAsync(entity, securityToken, userName);
    }

    public AccountingLink AddEntityAccountingLink(AccountingLink entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAccountingLink(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AccountingLink> AddEntityAccountingLinkAsync(AccountingLink entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAccountingLinkAsync(entity, securityToken, userName);
    }

    public void DeleteEntityAccountingLink(AccountingLink entity, string securityToken, string userName)
    {
        this.Channel.DeleteEntityAccountingLink(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task DeleteEntityAccountingLinkAsync(AccountingLink entity, string securityToken, string userName)
    {
        return this.Channel.DeleteEntityAccountingLinkAsync(entity, securityToken, userName);
    }

    public List<Agent> GetAllEntitiesAgent(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAgent(securityToken, userName);
    }

    public System.Threading.Tasks.Task<List<Agent>> GetAllEntitiesAgentAsync(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAgentAsync(securityToken, userName);
    }

    public Agent GetByIdAgent(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAgent(Id, securityToken, userName);
    }

    public System.Threading.Tasks.Task<Agent> GetByIdAgentAsync(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAgentAsync(Id, securityToken, userName);
    }

    public Agent ChangeEntityAgent(Agent entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAgent(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<Agent> ChangeEntityAgentAsync(Agent entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAgentAsync(entity, securityToken, userName);
    }

    public Agent AddEntityAgent(Agent entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAgent(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<Agent> AddEntityAgentAsync(Agent entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAgentAsync(entity, securityToken, userName);
    }

    public void DeleteEntityAgent(Agent entity, string securityToken, string userName)
    {
        this.Channel.DeleteEntityAgent(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task DeleteEntityAgentAsync(Agent entity, string securityToken, string userName)
    {
        return this.Channel.DeleteEntityAgentAsync(entity, securityToken, userName);
    }

    public List<AgentContact> GetAllEntitiesAgentContact(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAgentContact(securityToken, userName);
    }

    public System.Threading.Tasks.Task<List<AgentContact>> GetAllEntitiesAgentContactAsync(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAgentContactAsync(securityToken, userName);
    }

    public AgentContact GetByIdAgentContact(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAgentContact(Id, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AgentContact> GetByIdAgentContactAsync(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAgentContactAsync(Id, securityToken, userName);
    }

    public AgentContact ChangeEntityAgentContact(AgentContact entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAgentContact(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AgentContact> ChangeEntityAgentContactAsync(AgentContact entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAgentContactAsync(entity, securityToken, userName);
    }

    public AgentContact AddEntityAgentContact(AgentContact entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAgentContact(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AgentContact> AddEntityAgentContactAsync(AgentContact entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAgentContactAsync(entity, securityToken, userName);
    }

    public void DeleteEntityAgentContact(AgentContact entity, string securityToken, string userName)
    {
        this.Channel.DeleteEntityAgentContact(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task DeleteEntityAgentContactAsync(AgentContact entity, string securityToken, string userName)
    {
        return this.Channel.DeleteEntityAgentContactAsync(entity, securityToken, userName);
    }

    public List<AlphaPage> GetAllEntitiesAlphaPage(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAlphaPage(securityToken, userName);
    }

    public System.Threading.Tasks.Task<List<AlphaPage>> GetAllEntitiesAlphaPageAsync(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAlphaPageAsync(securityToken, userName);
    }

    public AlphaPage GetByIdAlphaPage(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAlphaPage(Id, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AlphaPage> GetByIdAlphaPageAsync(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAlphaPageAsync(Id, securityToken, userName);
    }

    public AlphaPage ChangeEntityAlphaPage(AlphaPage entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAlphaPage(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AlphaPage> ChangeEntityAlphaPageAsync(AlphaPage entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAlphaPageAsync(entity, securityToken, userName);
    }

    public AlphaPage AddEntityAlphaPage(AlphaPage entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAlphaPage(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AlphaPage> AddEntityAlphaPageAsync(AlphaPage entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAlphaPageAsync(entity, securityToken, userName);
    }

    public void DeleteEntityAlphaPage(AlphaPage entity, string securityToken, string userName)
    {
        this.Channel.DeleteEntityAlphaPage(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task DeleteEntityAlphaPageAsync(AlphaPage entity, string securityToken, string userName)
    {
        return this.Channel.DeleteEntityAlphaPageAsync(entity, securityToken, userName);
    }

    public List<AlphaPageDirectory> GetAllEntitiesAlphaPageDirectory(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAlphaPageDirectory(securityToken, userName);
    }

    public System.Threading.Tasks.Task<List<AlphaPageDirectory>> GetAllEntitiesAlphaPageDirectoryAsync(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAlphaPageDirectoryAsync(securityToken, userName);
    }

    public AlphaPageDirectory GetByIdAlphaPageDirectory(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAlphaPageDirectory(Id, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AlphaPageDirectory> GetByIdAlphaPageDirectoryAsync(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAlphaPageDirectoryAsync(Id, securityToken, userName);
    }

    public AlphaPageDirectory ChangeEntityAlphaPageDirectory(AlphaPageDirectory entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAlphaPageDirectory(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AlphaPageDirectory> ChangeEntityAlphaPageDirectoryAsync(AlphaPageDirectory entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAlphaPageDirectoryAsync(entity, securityToken, userName);
    }

    public AlphaPageDirectory AddEntityAlphaPageDirectory(AlphaPageDirectory entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAlphaPageDirectory(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AlphaPageDirectory> AddEntityAlphaPageDirectoryAsync(AlphaPageDirectory entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAlphaPageDirectoryAsync(entity, securityToken, userName);
    }

    public void DeleteEntityAlphaPageDirectory(AlphaPageDirectory entity, string securityToken, string userName)
    {
        this.Channel.DeleteEntityAlphaPageDirectory(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task DeleteEntityAlphaPageDirectoryAsync(AlphaPageDirectory entity, string securityToken, string userName)
    {
        return this.Channel.DeleteEntityAlphaPageDirectoryAsync(entity, securityToken, userName);
    }

    public List<AppVersion> GetAllEntitiesAppVersion(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAppVersion(securityToken, userName);
    }

    public System.Threading.Tasks.Task<List<AppVersion>> GetAllEntitiesAppVersionAsync(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAppVersionAsync(securityToken, userName);
    }

    public AppVersion GetByIdAppVersion(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAppVersion(Id, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AppVersion> GetByIdAppVersionAsync(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAppVersionAsync(Id, securityToken, userName);
    }

    public AppVersion ChangeEntityAppVersion(AppVersion entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAppVersion(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AppVersion> ChangeEntityAppVersionAsync(AppVersion entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAppVersionAsync(entity, securityToken, userName);
    }

    public AppVersion AddEntityAppVersion(AppVersion entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAppVersion(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<AppVersion> AddEntityAppVersionAsync(AppVersion entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAppVersionAsync(entity, securityToken, userName);
    }

    public void DeleteEntityAppVersion(AppVersion entity, string securityToken, string userName)
    {
        this.Channel.DeleteEntityAppVersion(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task DeleteEntityAppVersionAsync(AppVersion entity, string securityToken, string userName)
    {
        return this.Channel.DeleteEntityAppVersionAsync(entity, securityToken, userName);
    }

    public List<Audit> GetAllEntitiesAudit(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAudit(securityToken, userName);
    }

    public System.Threading.Tasks.Task<List<Audit>> GetAllEntitiesAuditAsync(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesAuditAsync(securityToken, userName);
    }

    public Audit GetByIdAudit(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAudit(Id, securityToken, userName);
    }

    public System.Threading.Tasks.Task<Audit> GetByIdAuditAsync(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdAuditAsync(Id, securityToken, userName);
    }

    public Audit ChangeEntityAudit(Audit entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAudit(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<Audit> ChangeEntityAuditAsync(Audit entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityAuditAsync(entity, securityToken, userName);
    }

    public Audit AddEntityAudit(Audit entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAudit(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<Audit> AddEntityAuditAsync(Audit entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityAuditAsync(entity, securityToken, userName);
    }

    public void DeleteEntityAudit(Audit entity, string securityToken, string userName)
    {
        this.Channel.DeleteEntityAudit(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task DeleteEntityAuditAsync(Audit entity, string securityToken, string userName)
    {
        return this.Channel.DeleteEntityAuditAsync(entity, securityToken, userName);
    }

    public List<BackPostBatch> GetAllEntitiesBackPostBatch(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesBackPostBatch(securityToken, userName);
    }

    public System.Threading.Tasks.Task<List<BackPostBatch>> GetAllEntitiesBackPostBatchAsync(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesBackPostBatchAsync(securityToken, userName);
    }

    public BackPostBatch GetByIdBackPostBatch(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdBackPostBatch(Id, securityToken, userName);
    }

    public System.Threading.Tasks.Task<BackPostBatch> GetByIdBackPostBatchAsync(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdBackPostBatchAsync(Id, securityToken, userName);
    }

    public BackPostBatch ChangeEntityBackPostBatch(BackPostBatch entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityBackPostBatch(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<BackPostBatch> ChangeEntityBackPostBatchAsync(BackPostBatch entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityBackPostBatchAsync(entity, securityToken, userName);
    }

    public BackPostBatch AddEntityBackPostBatch(BackPostBatch entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityBackPostBatch(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<BackPostBatch> AddEntityBackPostBatchAsync(BackPostBatch entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityBackPostBatchAsync(entity, securityToken, userName);
    }

    public void DeleteEntityBackPostBatch(BackPostBatch entity, string securityToken, string userName)
    {
        this.Channel.DeleteEntityBackPostBatch(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task DeleteEntityBackPostBatchAsync(BackPostBatch entity, string securityToken, string userName)
    {
        return this.Channel.DeleteEntityBackPostBatchAsync(entity, securityToken, userName);
    }

    public List<Book> GetAllEntitiesBook(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesBook(securityToken, userName);
    }

    public System.Threading.Tasks.Task<List<Book>> GetAllEntitiesBookAsync(string securityToken, string userName)
    {
        return this.Channel.GetAllEntitiesBookAsync(securityToken, userName);
    }

    public Book GetByIdBook(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdBook(Id, securityToken, userName);
    }

    public System.Threading.Tasks.Task<Book> GetByIdBookAsync(long Id, string securityToken, string userName)
    {
        return this.Channel.GetByIdBookAsync(Id, securityToken, userName);
    }

    public Book ChangeEntityBook(Book entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityBook(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<Book> ChangeEntityBookAsync(Book entity, string securityToken, string userName)
    {
        return this.Channel.ChangeEntityBookAsync(entity, securityToken, userName);
    }

    public Book AddEntityBook(Book entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityBook(entity, securityToken, userName);
    }

    public System.Threading.Tasks.Task<Book> AddEntityBookAsync(Book entity, string securityToken, string userName)
    {
        return this.Channel.AddEntityBookAsync(entity, securityToken, userName);
    }
}
}
