using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Aggregates.BackPost;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using Landmark.Domain.MainModule.Entities.Business.Services.Assessor;

namespace Landmark.ServiceAgents
{
    /// <summary>
    /// The main module's WCF contract, as MainModuleServiceClient calls it: every operation it
    /// forwards to its channel, with the task-returning form beside each.
    /// </summary>
    [ServiceContract]
    public interface IMainModuleService
    {
        [OperationContract]
        EmailQueue ChangeEntityEmailQueue(EmailQueue entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<EmailQueue> ChangeEntityEmailQueueAsync(EmailQueue entity, string securityToken, string userName);

        [OperationContract]
        EmailQueue AddEntityEmailQueue(EmailQueue entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<EmailQueue> AddEntityEmailQueueAsync(EmailQueue entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityEmailQueue(EmailQueue entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityEmailQueueAsync(EmailQueue entity, string securityToken, string userName);

        [OperationContract]
        List<EmailType> GetAllEntitiesEmailType(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<EmailType>> GetAllEntitiesEmailTypeAsync(string securityToken, string userName);

        [OperationContract]
        EmailType GetByIdEmailType(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<EmailType> GetByIdEmailTypeAsync(long Id, string securityToken, string userName);

        [OperationContract]
        EmailType ChangeEntityEmailType(EmailType entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<EmailType> ChangeEntityEmailTypeAsync(EmailType entity, string securityToken, string userName);

        [OperationContract]
        EmailType AddEntityEmailType(EmailType entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<EmailType> AddEntityEmailTypeAsync(EmailType entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityEmailType(EmailType entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityEmailTypeAsync(EmailType entity, string securityToken, string userName);

        [OperationContract]
        List<Endorsement> GetAllEntitiesEndorsement(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<Endorsement>> GetAllEntitiesEndorsementAsync(string securityToken, string userName);

        [OperationContract]
        Endorsement GetByIdEndorsement(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Endorsement> GetByIdEndorsementAsync(long Id, string securityToken, string userName);

        [OperationContract]
        bool Heartbeat();

        [OperationContract]
        System.Threading.Tasks.Task<bool> HeartbeatAsync();

        [OperationContract]
        string GetWCFSiteVersion();

        [OperationContract]
        System.Threading.Tasks.Task<string> GetWCFSiteVersionAsync();

        [OperationContract]
        void InitConnection(Landmark.Domain.MainModule.Entities.Business.LandmarkConnection connection);

        [OperationContract]
        System.Threading.Tasks.Task InitConnectionAsync(Landmark.Domain.MainModule.Entities.Business.LandmarkConnection connection);

        [OperationContract]
        List<Abbreviation> GetAllEntitiesAbbreviation(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<Abbreviation>> GetAllEntitiesAbbreviationAsync(string securityToken, string userName);

        [OperationContract]
        Abbreviation GetByIdAbbreviation(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Abbreviation> GetByIdAbbreviationAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Abbreviation ChangeEntityAbbreviation(Abbreviation entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Abbreviation> ChangeEntityAbbreviationAsync(Abbreviation entity, string securityToken, string userName);

        [OperationContract]
        Abbreviation AddEntityAbbreviation(Abbreviation entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Abbreviation> AddEntityAbbreviationAsync(Abbreviation entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityAbbreviation(Abbreviation entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityAbbreviationAsync(Abbreviation entity, string securityToken, string userName);

        [OperationContract]
        List<AccountingLink> GetAllEntitiesAccountingLink(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<AccountingLink>> GetAllEntitiesAccountingLinkAsync(string securityToken, string userName);

        [OperationContract]
        AccountingLink GetByIdAccountingLink(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AccountingLink> GetByIdAccountingLinkAsync(long Id, string securityToken, string userName);

        [OperationContract]
        AccountingLink ChangeEntityAccountingLink(AccountingLink entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AccountingLink> ChangeEntityAccountingLinkAsync(AccountingLink entity, string securityToken, string userName);

        [OperationContract]
        AccountingLink AddEntityAccountingLink(AccountingLink entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AccountingLink> AddEntityAccountingLinkAsync(AccountingLink entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityAccountingLink(AccountingLink entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityAccountingLinkAsync(AccountingLink entity, string securityToken, string userName);

        [OperationContract]
        List<Agent> GetAllEntitiesAgent(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<Agent>> GetAllEntitiesAgentAsync(string securityToken, string userName);

        [OperationContract]
        Agent GetByIdAgent(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Agent> GetByIdAgentAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Agent ChangeEntityAgent(Agent entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Agent> ChangeEntityAgentAsync(Agent entity, string securityToken, string userName);

        [OperationContract]
        Agent AddEntityAgent(Agent entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Agent> AddEntityAgentAsync(Agent entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityAgent(Agent entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityAgentAsync(Agent entity, string securityToken, string userName);

        [OperationContract]
        List<AgentContact> GetAllEntitiesAgentContact(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<AgentContact>> GetAllEntitiesAgentContactAsync(string securityToken, string userName);

        [OperationContract]
        AgentContact GetByIdAgentContact(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AgentContact> GetByIdAgentContactAsync(long Id, string securityToken, string userName);

        [OperationContract]
        AgentContact ChangeEntityAgentContact(AgentContact entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AgentContact> ChangeEntityAgentContactAsync(AgentContact entity, string securityToken, string userName);

        [OperationContract]
        AgentContact AddEntityAgentContact(AgentContact entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AgentContact> AddEntityAgentContactAsync(AgentContact entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityAgentContact(AgentContact entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityAgentContactAsync(AgentContact entity, string securityToken, string userName);

        [OperationContract]
        List<AlphaPage> GetAllEntitiesAlphaPage(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<AlphaPage>> GetAllEntitiesAlphaPageAsync(string securityToken, string userName);

        [OperationContract]
        AlphaPage GetByIdAlphaPage(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AlphaPage> GetByIdAlphaPageAsync(long Id, string securityToken, string userName);

        [OperationContract]
        AlphaPage ChangeEntityAlphaPage(AlphaPage entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AlphaPage> ChangeEntityAlphaPageAsync(AlphaPage entity, string securityToken, string userName);

        [OperationContract]
        AlphaPage AddEntityAlphaPage(AlphaPage entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AlphaPage> AddEntityAlphaPageAsync(AlphaPage entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityAlphaPage(AlphaPage entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityAlphaPageAsync(AlphaPage entity, string securityToken, string userName);

        [OperationContract]
        List<AlphaPageDirectory> GetAllEntitiesAlphaPageDirectory(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<AlphaPageDirectory>> GetAllEntitiesAlphaPageDirectoryAsync(string securityToken, string userName);

        [OperationContract]
        AlphaPageDirectory GetByIdAlphaPageDirectory(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AlphaPageDirectory> GetByIdAlphaPageDirectoryAsync(long Id, string securityToken, string userName);

        [OperationContract]
        AlphaPageDirectory ChangeEntityAlphaPageDirectory(AlphaPageDirectory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AlphaPageDirectory> ChangeEntityAlphaPageDirectoryAsync(AlphaPageDirectory entity, string securityToken, string userName);

        [OperationContract]
        AlphaPageDirectory AddEntityAlphaPageDirectory(AlphaPageDirectory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AlphaPageDirectory> AddEntityAlphaPageDirectoryAsync(AlphaPageDirectory entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityAlphaPageDirectory(AlphaPageDirectory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityAlphaPageDirectoryAsync(AlphaPageDirectory entity, string securityToken, string userName);

        [OperationContract]
        List<AppVersion> GetAllEntitiesAppVersion(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<AppVersion>> GetAllEntitiesAppVersionAsync(string securityToken, string userName);

        [OperationContract]
        AppVersion GetByIdAppVersion(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AppVersion> GetByIdAppVersionAsync(long Id, string securityToken, string userName);

        [OperationContract]
        AppVersion ChangeEntityAppVersion(AppVersion entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AppVersion> ChangeEntityAppVersionAsync(AppVersion entity, string securityToken, string userName);

        [OperationContract]
        AppVersion AddEntityAppVersion(AppVersion entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AppVersion> AddEntityAppVersionAsync(AppVersion entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityAppVersion(AppVersion entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityAppVersionAsync(AppVersion entity, string securityToken, string userName);

        [OperationContract]
        List<Audit> GetAllEntitiesAudit(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<Audit>> GetAllEntitiesAuditAsync(string securityToken, string userName);

        [OperationContract]
        Audit GetByIdAudit(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Audit> GetByIdAuditAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Audit ChangeEntityAudit(Audit entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Audit> ChangeEntityAuditAsync(Audit entity, string securityToken, string userName);

        [OperationContract]
        Audit AddEntityAudit(Audit entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Audit> AddEntityAuditAsync(Audit entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityAudit(Audit entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityAuditAsync(Audit entity, string securityToken, string userName);

        [OperationContract]
        List<BackPostBatch> GetAllEntitiesBackPostBatch(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<BackPostBatch>> GetAllEntitiesBackPostBatchAsync(string securityToken, string userName);

        [OperationContract]
        BackPostBatch GetByIdBackPostBatch(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<BackPostBatch> GetByIdBackPostBatchAsync(long Id, string securityToken, string userName);

        [OperationContract]
        BackPostBatch ChangeEntityBackPostBatch(BackPostBatch entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<BackPostBatch> ChangeEntityBackPostBatchAsync(BackPostBatch entity, string securityToken, string userName);

        [OperationContract]
        BackPostBatch AddEntityBackPostBatch(BackPostBatch entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<BackPostBatch> AddEntityBackPostBatchAsync(BackPostBatch entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityBackPostBatch(BackPostBatch entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityBackPostBatchAsync(BackPostBatch entity, string securityToken, string userName);

        [OperationContract]
        List<Book> GetAllEntitiesBook(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<Book>> GetAllEntitiesBookAsync(string securityToken, string userName);

        [OperationContract]
        Book GetByIdBook(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Book> GetByIdBookAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Book ChangeEntityBook(Book entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Book> ChangeEntityBookAsync(Book entity, string securityToken, string userName);

        [OperationContract]
        Book AddEntityBook(Book entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Book> AddEntityBookAsync(Book entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityBook(Landmark.Domain.MainModule.Entities.Book entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityBookAsync(Landmark.Domain.MainModule.Entities.Book entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.CashDrop> GetAllEntitiesCashDrop(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.CashDrop>> GetAllEntitiesCashDropAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.CashDrop GetByIdCashDrop(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.CashDrop> GetByIdCashDropAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.CashDrop ChangeEntityCashDrop(Landmark.Domain.MainModule.Entities.CashDrop entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.CashDrop> ChangeEntityCashDropAsync(Landmark.Domain.MainModule.Entities.CashDrop entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.CashDrop AddEntityCashDrop(Landmark.Domain.MainModule.Entities.CashDrop entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.CashDrop> AddEntityCashDropAsync(Landmark.Domain.MainModule.Entities.CashDrop entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityCashDrop(Landmark.Domain.MainModule.Entities.CashDrop entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityCashDropAsync(Landmark.Domain.MainModule.Entities.CashDrop entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.CheckRequest> GetAllEntitiesCheckRequest(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.CheckRequest>> GetAllEntitiesCheckRequestAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.CheckRequest GetByIdCheckRequest(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.CheckRequest> GetByIdCheckRequestAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.CheckRequest ChangeEntityCheckRequest(Landmark.Domain.MainModule.Entities.CheckRequest entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.CheckRequest> ChangeEntityCheckRequestAsync(Landmark.Domain.MainModule.Entities.CheckRequest entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.CheckRequest AddEntityCheckRequest(Landmark.Domain.MainModule.Entities.CheckRequest entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.CheckRequest> AddEntityCheckRequestAsync(Landmark.Domain.MainModule.Entities.CheckRequest entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityCheckRequest(Landmark.Domain.MainModule.Entities.CheckRequest entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityCheckRequestAsync(Landmark.Domain.MainModule.Entities.CheckRequest entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Closeout> GetAllEntitiesCloseout(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Closeout>> GetAllEntitiesCloseoutAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Closeout GetByIdCloseout(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Closeout> GetByIdCloseoutAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Closeout ChangeEntityCloseout(Landmark.Domain.MainModule.Entities.Closeout entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Closeout> ChangeEntityCloseoutAsync(Landmark.Domain.MainModule.Entities.Closeout entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Closeout AddEntityCloseout(Landmark.Domain.MainModule.Entities.Closeout entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Closeout> AddEntityCloseoutAsync(Landmark.Domain.MainModule.Entities.Closeout entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityCloseout(Landmark.Domain.MainModule.Entities.Closeout entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityCloseoutAsync(Landmark.Domain.MainModule.Entities.Closeout entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Document> GetAllEntitiesDocument(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Document>> GetAllEntitiesDocumentAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Document GetByIdDocument(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> GetByIdDocumentAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Document ChangeEntityDocument(Landmark.Domain.MainModule.Entities.Document entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> ChangeEntityDocumentAsync(Landmark.Domain.MainModule.Entities.Document entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Document AddEntityDocument(Landmark.Domain.MainModule.Entities.Document entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> AddEntityDocumentAsync(Landmark.Domain.MainModule.Entities.Document entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocument(Landmark.Domain.MainModule.Entities.Document entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentAsync(Landmark.Domain.MainModule.Entities.Document entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentFee> GetAllEntitiesDocumentFee(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentFee>> GetAllEntitiesDocumentFeeAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentFee GetByIdDocumentFee(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentFee> GetByIdDocumentFeeAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentFee ChangeEntityDocumentFee(Landmark.Domain.MainModule.Entities.DocumentFee entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentFee> ChangeEntityDocumentFeeAsync(Landmark.Domain.MainModule.Entities.DocumentFee entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentFee AddEntityDocumentFee(Landmark.Domain.MainModule.Entities.DocumentFee entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentFee> AddEntityDocumentFeeAsync(Landmark.Domain.MainModule.Entities.DocumentFee entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentFee(Landmark.Domain.MainModule.Entities.DocumentFee entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentFeeAsync(Landmark.Domain.MainModule.Entities.DocumentFee entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement> GetAllEntitiesDocumentFeeDisbursement(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement>> GetAllEntitiesDocumentFeeDisbursementAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement GetByIdDocumentFeeDisbursement(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement> GetByIdDocumentFeeDisbursementAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement ChangeEntityDocumentFeeDisbursement(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement> ChangeEntityDocumentFeeDisbursementAsync(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement AddEntityDocumentFeeDisbursement(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement> AddEntityDocumentFeeDisbursementAsync(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentFeeDisbursement(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentFeeDisbursementAsync(Landmark.Domain.MainModule.Entities.DocumentFeeDisbursement entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentGA> GetAllEntitiesDocumentGA(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentGA>> GetAllEntitiesDocumentGAAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentGA GetByIdDocumentGA(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentGA> GetByIdDocumentGAAsync(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityOverrideAsync(Landmark.Domain.MainModule.Entities.Override entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ParcelJurisdiction> GetAllEntitiesParcelJurisdiction(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ParcelJurisdiction>> GetAllEntitiesParcelJurisdictionAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ParcelJurisdiction GetByIdParcelJurisdiction(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ParcelJurisdiction> GetByIdParcelJurisdictionAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ParcelJurisdiction ChangeEntityParcelJurisdiction(Landmark.Domain.MainModule.Entities.ParcelJurisdiction entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ParcelJurisdiction> ChangeEntityParcelJurisdictionAsync(Landmark.Domain.MainModule.Entities.ParcelJurisdiction entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ParcelJurisdiction AddEntityParcelJurisdiction(Landmark.Domain.MainModule.Entities.ParcelJurisdiction entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ParcelJurisdiction> AddEntityParcelJurisdictionAsync(Landmark.Domain.MainModule.Entities.ParcelJurisdiction entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityParcelJurisdiction(Landmark.Domain.MainModule.Entities.ParcelJurisdiction entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityParcelJurisdictionAsync(Landmark.Domain.MainModule.Entities.ParcelJurisdiction entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.PaymentType> GetAllEntitiesPaymentType(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.PaymentType>> GetAllEntitiesPaymentTypeAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.PaymentType GetByIdPaymentType(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.PaymentType> GetByIdPaymentTypeAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.PaymentType ChangeEntityPaymentType(Landmark.Domain.MainModule.Entities.PaymentType entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.PaymentType> ChangeEntityPaymentTypeAsync(Landmark.Domain.MainModule.Entities.PaymentType entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.PaymentType AddEntityPaymentType(Landmark.Domain.MainModule.Entities.PaymentType entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.PaymentType> AddEntityPaymentTypeAsync(Landmark.Domain.MainModule.Entities.PaymentType entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityPaymentType(Landmark.Domain.MainModule.Entities.PaymentType entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityPaymentTypeAsync(Landmark.Domain.MainModule.Entities.PaymentType entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.PrintHistory> GetAllEntitiesPrintHistory(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.PrintHistory>> GetAllEntitiesPrintHistoryAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.PrintHistory GetByIdPrintHistory(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.PrintHistory> GetByIdPrintHistoryAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.PrintHistory ChangeEntityPrintHistory(Landmark.Domain.MainModule.Entities.PrintHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.PrintHistory> ChangeEntityPrintHistoryAsync(Landmark.Domain.MainModule.Entities.PrintHistory entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.PrintHistory AddEntityPrintHistory(Landmark.Domain.MainModule.Entities.PrintHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.PrintHistory> AddEntityPrintHistoryAsync(Landmark.Domain.MainModule.Entities.PrintHistory entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityPrintHistory(Landmark.Domain.MainModule.Entities.PrintHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityPrintHistoryAsync(Landmark.Domain.MainModule.Entities.PrintHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ProjectAccount> GetAllEntitiesProjectAccount(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ProjectAccount>> GetAllEntitiesProjectAccountAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ProjectAccount GetByIdProjectAccount(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ProjectAccount> GetByIdProjectAccountAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ProjectAccount ChangeEntityProjectAccount(Landmark.Domain.MainModule.Entities.ProjectAccount entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ProjectAccount> ChangeEntityProjectAccountAsync(Landmark.Domain.MainModule.Entities.ProjectAccount entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ProjectAccount AddEntityProjectAccount(Landmark.Domain.MainModule.Entities.ProjectAccount entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ProjectAccount> AddEntityProjectAccountAsync(Landmark.Domain.MainModule.Entities.ProjectAccount entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityProjectAccount(Landmark.Domain.MainModule.Entities.ProjectAccount entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityProjectAccountAsync(Landmark.Domain.MainModule.Entities.ProjectAccount entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Query> GetAllEntitiesQuery(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Query>> GetAllEntitiesQueryAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Query GetByIdQuery(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Query> GetByIdQueryAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Query ChangeEntityQuery(Landmark.Domain.MainModule.Entities.Query entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Query> ChangeEntityQueryAsync(Landmark.Domain.MainModule.Entities.Query entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Query AddEntityQuery(Landmark.Domain.MainModule.Entities.Query entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Query> AddEntityQueryAsync(Landmark.Domain.MainModule.Entities.Query entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityQuery(Landmark.Domain.MainModule.Entities.Query entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityQueryAsync(Landmark.Domain.MainModule.Entities.Query entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.QueryParameter> GetAllEntitiesQueryParameter(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.QueryParameter>> GetAllEntitiesQueryParameterAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.QueryParameter GetByIdQueryParameter(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.QueryParameter> GetByIdQueryParameterAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.QueryParameter ChangeEntityQueryParameter(Landmark.Domain.MainModule.Entities.QueryParameter entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.QueryParameter> ChangeEntityQueryParameterAsync(Landmark.Domain.MainModule.Entities.QueryParameter entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.QueryParameter AddEntityQueryParameter(Landmark.Domain.MainModule.Entities.QueryParameter entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.QueryParameter> AddEntityQueryParameterAsync(Landmark.Domain.MainModule.Entities.QueryParameter entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityQueryParameter(Landmark.Domain.MainModule.Entities.QueryParameter entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityQueryParameterAsync(Landmark.Domain.MainModule.Entities.QueryParameter entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue> GetAllEntitiesQueue(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue>> GetAllEntitiesQueueAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Queue GetByIdQueue(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetByIdQueueAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Queue ChangeEntityQueue(Landmark.Domain.MainModule.Entities.Queue entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> ChangeEntityQueueAsync(Landmark.Domain.MainModule.Entities.Queue entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Queue AddEntityQueue(Landmark.Domain.MainModule.Entities.Queue entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> AddEntityQueueAsync(Landmark.Domain.MainModule.Entities.Queue entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityQueue(Landmark.Domain.MainModule.Entities.Queue entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityQueueAsync(Landmark.Domain.MainModule.Entities.Queue entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Rate> GetAllEntitiesRate(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Rate>> GetAllEntitiesRateAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Rate GetByIdRate(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Rate> GetByIdRateAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Rate ChangeEntityRate(Landmark.Domain.MainModule.Entities.Rate entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Rate> ChangeEntityRateAsync(Landmark.Domain.MainModule.Entities.Rate entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Rate AddEntityRate(Landmark.Domain.MainModule.Entities.Rate entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Rate> AddEntityRateAsync(Landmark.Domain.MainModule.Entities.Rate entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityRate(Landmark.Domain.MainModule.Entities.Rate entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityRateAsync(Landmark.Domain.MainModule.Entities.Rate entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Receipt> GetAllEntitiesReceipt(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Receipt>> GetAllEntitiesReceiptAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Receipt GetByIdReceipt(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Receipt> GetByIdReceiptAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Receipt ChangeEntityReceipt(Landmark.Domain.MainModule.Entities.Receipt entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Receipt> ChangeEntityReceiptAsync(Landmark.Domain.MainModule.Entities.Receipt entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Receipt AddEntityReceipt(Landmark.Domain.MainModule.Entities.Receipt entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Receipt> AddEntityReceiptAsync(Landmark.Domain.MainModule.Entities.Receipt entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityReceipt(Landmark.Domain.MainModule.Entities.Receipt entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityReceiptAsync(Landmark.Domain.MainModule.Entities.Receipt entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptGL> GetAllEntitiesReceiptGL(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptGL>> GetAllEntitiesReceiptGLAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ReceiptGL GetByIdReceiptGL(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptGL> GetByIdReceiptGLAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ReceiptGL ChangeEntityReceiptGL(Landmark.Domain.MainModule.Entities.ReceiptGL entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptGL> ChangeEntityReceiptGLAsync(Landmark.Domain.MainModule.Entities.ReceiptGL entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ReceiptGL AddEntityReceiptGL(Landmark.Domain.MainModule.Entities.ReceiptGL entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptGL> AddEntityReceiptGLAsync(Landmark.Domain.MainModule.Entities.ReceiptGL entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityReceiptGL(Landmark.Domain.MainModule.Entities.ReceiptGL entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityReceiptGLAsync(Landmark.Domain.MainModule.Entities.ReceiptGL entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptOrder> GetAllEntitiesReceiptOrder(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptOrder>> GetAllEntitiesReceiptOrderAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ReceiptOrder GetByIdReceiptOrder(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptOrder> GetByIdReceiptOrderAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ReceiptOrder ChangeEntityReceiptOrder(Landmark.Domain.MainModule.Entities.ReceiptOrder entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptOrder> ChangeEntityReceiptOrderAsync(Landmark.Domain.MainModule.Entities.ReceiptOrder entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ReceiptOrder AddEntityReceiptOrder(Landmark.Domain.MainModule.Entities.ReceiptOrder entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptOrder> AddEntityReceiptOrderAsync(Landmark.Domain.MainModule.Entities.ReceiptOrder entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityReceiptOrder(Landmark.Domain.MainModule.Entities.ReceiptOrder entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityReceiptOrderAsync(Landmark.Domain.MainModule.Entities.ReceiptOrder entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment> GetAllEntitiesReceiptPayment(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment>> GetAllEntitiesReceiptPaymentAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ReceiptPayment GetByIdReceiptPayment(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPayment> GetByIdReceiptPaymentAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ReceiptPayment ChangeEntityReceiptPayment(Landmark.Domain.MainModule.Entities.ReceiptPayment entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPayment> ChangeEntityReceiptPaymentAsync(Landmark.Domain.MainModule.Entities.ReceiptPayment entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ReceiptPayment AddEntityReceiptPayment(Landmark.Domain.MainModule.Entities.ReceiptPayment entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPayment> AddEntityReceiptPaymentAsync(Landmark.Domain.MainModule.Entities.ReceiptPayment entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityReceiptPayment(Landmark.Domain.MainModule.Entities.ReceiptPayment entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> SubmitPackage_1_2Async(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transactionStatus, string errors, string securityToken, string userName);

        [OperationContract]
        string SubmitPackage_2_4(string agentKey, string agentPassword, string priaPackage, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> SubmitPackage_2_4Async(string agentKey, string agentPassword, string priaPackage, string securityToken, string userName);

        [OperationContract]
        string Retrieve_PRIA_Package(int recordingId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> Retrieve_PRIA_PackageAsync(int recordingId, string securityToken, string userName);

        [OperationContract]
        string RetrievePackage(string crossref, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> RetrievePackageAsync(string crossref, string securityToken, string userName);

        [OperationContract]
        string GetRecordingStatus(int recordingId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> GetRecordingStatusAsync(int recordingId, string securityToken, string userName);

        [OperationContract]
        string GetRecordingStatus1(string crossref, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> GetRecordingStatus1Async(string crossref, string securityToken, string userName);

        [OperationContract]
        List<Setting> GetSettings(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<Setting>> GetSettingsAsync(string securityToken, string userName);

        [OperationContract]
        BelmeTroServiceResult DoServiceWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<BelmeTroServiceResult> DoServiceWorkAsync(string securityToken, string userName);

        [OperationContract]
        bool DoFilingProviderWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoFilingProviderWorkAsync(string securityToken, string userName);

        [OperationContract]
        ReceiptPostParams AddAndSaveOrderReceipt(object belmetro, bool save, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<ReceiptPostParams> AddAndSaveOrderReceiptAsync(object belmetro, bool save, string securityToken, string userName);

        [OperationContract]
        string GetRecordingStatusWithBlackoutCheck(string crossref, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> GetRecordingStatusWithBlackoutCheckAsync(string crossref, string securityToken, string userName);

        [OperationContract]
        bool DoXmlFileLoadWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoXmlFileLoadWorkAsync(string securityToken, string userName);

        [OperationContract]
        BelmeTro GetNextBelmeTroTestCall(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<BelmeTro> GetNextBelmeTroTestCallAsync(string securityToken, string userName);

        [OperationContract]
        void DoDocumentInfoWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DoDocumentInfoWorkAsync(string securityToken, string userName);

        [OperationContract]
        bool DoMiscDocumentPurgeWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoMiscDocumentPurgeWorkAsync(string securityToken, string userName);

        [OperationContract]
        bool DoPendingMarriageAppPurgeWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoPendingMarriageAppPurgeWorkAsync(string securityToken, string userName);

        [OperationContract]
        bool DoSuspendedOrderPurgeWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoSuspendedOrderPurgeWorkAsync(string securityToken, string userName);

        [OperationContract]
        bool DoUpdateVerifyWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoUpdateVerifyWorkAsync(string securityToken, string userName);

        [OperationContract]
        bool DoUpdateRedactThruWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoUpdateRedactThruWorkAsync(string securityToken, string userName);

        [OperationContract]
        bool DoScheduledTaskWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoScheduledTaskWorkAsync(string securityToken, string userName);

        [OperationContract]
        bool DoFraudAlertWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoFraudAlertWorkAsync(string securityToken, string userName);

        [OperationContract]
        bool DoMarriageEmailWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoMarriageEmailWorkAsync(string securityToken, string userName);

        [OperationContract]
        bool DoOverdueDeferredTransactionsWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoOverdueDeferredTransactionsWorkAsync(string securityToken, string userName);

        [OperationContract]
        bool DoEmailWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoEmailWorkAsync(string securityToken, string userName);

        [OperationContract]
        bool RunScheduleTask(ExportFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> RunScheduleTaskAsync(ExportFilter filter, string securityToken, string userName);

        [OperationContract]
        FraudAlert GetMatchingFraudAlert(FraudAlert fa, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<FraudAlert> GetMatchingFraudAlertAsync(FraudAlert fa, string securityToken, string userName);

        [OperationContract]
        AssessorRepositorySetting GetAssessorSettings(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<AssessorRepositorySetting> GetAssessorSettingsAsync(string securityToken, string userName);

        [OperationContract]
        bool DoAssessorWork(AssessorRepositorySetting settings, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoAssessorWorkAsync(AssessorRepositorySetting settings, string securityToken, string userName);

        [OperationContract]
        ParcelLookupResponse DoParcelLookup(ParcelLookupRequest request, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<ParcelLookupResponse> DoParcelLookupAsync(ParcelLookupRequest request, string securityToken, string userName);

        [OperationContract]
        List<DocumentType> GetDocumentTypes(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<DocumentType>> GetDocumentTypesAsync(string securityToken, string userName);

        [OperationContract]
        List<DocumentType> GetOnlyDocumentTypes(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<DocumentType>> GetOnlyDocumentTypesAsync(string securityToken, string userName);

        [OperationContract]
        void ChangeDocumentType(DocumentType documentType, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ChangeDocumentTypeAsync(DocumentType documentType, string securityToken, string userName);

        [OperationContract]
        List<DocumentTypeField> GetDocumentTypeFieldsByDocTypeId(long docTypeId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<DocumentTypeField>> GetDocumentTypeFieldsByDocTypeIdAsync(long docTypeId, string securityToken, string userName);

        [OperationContract]
        DocumentType GetDocumentTypeByCode(string docTypeCode, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<DocumentType> GetDocumentTypeByCodeAsync(string docTypeCode, string securityToken, string userName);

        [OperationContract]
        void DeleteDocumentType(DocumentType entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteDocumentTypeAsync(DocumentType entity, string securityToken, string userName);

        [OperationContract]
        List<BookType> BookTypeList(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<BookType>> BookTypeListAsync(string securityToken, string userName);

        [OperationContract]
        BackPostBatch NewBatch(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<BackPostBatch> NewBatchAsync(string securityToken, string userName);

        [OperationContract]
        List<BackPostItem> Save(List<BackPostItem> items, long backPostId, BackPostBridge bridge, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<BackPostItem>> SaveAsync(List<BackPostItem> items, long backPostId, BackPostBridge bridge, string securityToken, string userName);

        [OperationContract]
        List<BackPostItem> Save1(List<BackPostItem> items, long backPostId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<BackPostItem>> Save1Async(List<BackPostItem> items, long backPostId, string securityToken, string userName);

        [OperationContract]
        void Move(List<BackPostItem> items, long backPostId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task MoveAsync(List<BackPostItem> items, long backPostId, string securityToken, string userName);

        [OperationContract]
        void Delete(BackPostItem item, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteAsync(BackPostItem item, string securityToken, string userName);

        [OperationContract]
        List<BackPostItem> GetBackPostItemsFromBatchId(long backPostId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<BackPostItem>> GetBackPostItemsFromBatchIdAsync(long backPostId, string securityToken, string userName);

        [OperationContract]
        List<BackPostItem> GetBackPostItemsFromBatchId1(long backPostId, BackPostBridge bridge, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<BackPostItem>> GetBackPostItemsFromBatchId1Async(long backPostId, BackPostBridge bridge, string securityToken, string userName);

        [OperationContract]
        List<BackPostBatch> GetAllBackPostBatches(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<BackPostBatch>> GetAllBackPostBatchesAsync(string securityToken, string userName);

        [OperationContract]
        BackPostBatch GetBackPostBatch(long backPostId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<BackPostBatch> GetBackPostBatchAsync(long backPostId, string securityToken, string userName);

        [OperationContract]
        void Complete(long backPostId, DocumentType documentType, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task CompleteAsync(long backPostId, DocumentType documentType, string securityToken, string userName);

        [OperationContract]
        void Complete1(long backPostId, DocumentType documentType, BackPostBridge bridge, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task Complete1Async(long backPostId, DocumentType documentType, BackPostBridge bridge, string securityToken, string userName);

        [OperationContract]
        void DeleteBatch(BackPostBatch item, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteBatchAsync(BackPostBatch item, string securityToken, string userName);

        [OperationContract]
        void UpdateBatchStartWorkTime(long backPostId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task UpdateBatchStartWorkTimeAsync(long backPostId, string securityToken, string userName);

        [OperationContract]
        bool DoesHavePermission(string permission, long Login, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoesHavePermissionAsync(string permission, long Login, string securityToken, string userName);

        [OperationContract]
        LandmarkConnection Logon(LandmarkConnection connection, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<LandmarkConnection> LogonAsync(LandmarkConnection connection, string securityToken, string userName);

        [OperationContract]
        List<UserPreference> GetLoggedInUserPreferences(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<UserPreference>> GetLoggedInUserPreferencesAsync(string securityToken, string userName);

        [OperationContract]
        List<Agent> GetAllAgents(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<Agent>> GetAllAgentsAsync(string securityToken, string userName);

        [OperationContract]
        void SaveUserPreference(string key, string value, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SaveUserPreferenceAsync(string key, string value, string securityToken, string userName);

        [OperationContract]
        void SaveUserPreference1(string key, string value, string category, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SaveUserPreference1Async(string key, string value, string category, string securityToken, string userName);

        [OperationContract]
        GetUserAttempt GetUserByLoginAndPassword(string login, string passWord, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<GetUserAttempt> GetUserByLoginAndPasswordAsync(string login, string passWord, string securityToken, string userName);

        [OperationContract]
        Override SaveOverride(Override over, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Override> SaveOverrideAsync(Override over, string securityToken, string userName);

        [OperationContract]
        WebUser GetByEMail(string email, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<WebUser> GetByEMailAsync(string email, string securityToken, string userName);

        [OperationContract]
        List<User> GetAllUsers(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<User>> GetAllUsersAsync(string securityToken, string userName);

        [OperationContract]
        UserPreference GetUserPreferenceForUser(string key, long userId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<UserPreference> GetUserPreferenceForUserAsync(string key, long userId, string securityToken, string userName);

        [OperationContract]
        UserPreference GetUserPreferenceForUser1(string key, string category, long userId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<UserPreference> GetUserPreferenceForUser1Async(string key, string category, long userId, string securityToken, string userName);

        [OperationContract]
        void SaveUserPreferenceForUser(string key, string value, long userId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SaveUserPreferenceForUserAsync(string key, string value, long userId, string securityToken, string userName);

        [OperationContract]
        void SaveUserPreferenceForUser1(string key, string value, string category, long userId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SaveUserPreferenceForUser1Async(string key, string value, string category, long userId, string securityToken, string userName);

        [OperationContract]
        List<User> GetAllUserRightsRole(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<List<User>> GetAllUserRightsRoleAsync(string securityToken, string userName);

        [OperationContract]
        ReceiptPostParams AddDeferredFeesToOrder(ReceiptPostParams entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<ReceiptPostParams> AddDeferredFeesToOrderAsync(ReceiptPostParams entity, string securityToken, string userName);

        [OperationContract]
        Receipt GetReceiptForOrder(Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Receipt> GetReceiptForOrderAsync(Order order, string securityToken, string userName);

        [OperationContract]
        Receipt GetReceiptForOrder1(long order, bool transaction, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Receipt> GetReceiptForOrder1Async(long order, bool transaction, string securityToken, string userName);

        [OperationContract]
        Receipt SaveReceipt(Receipt receipt, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityJurisdiction(Landmark.Domain.MainModule.Entities.Jurisdiction entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityJurisdictionAsync(Landmark.Domain.MainModule.Entities.Jurisdiction entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.JurisdictionRate> GetAllEntitiesJurisdictionRate(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.JurisdictionRate>> GetAllEntitiesJurisdictionRateAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.JurisdictionRate GetByIdJurisdictionRate(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.JurisdictionRate> GetByIdJurisdictionRateAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.JurisdictionRate ChangeEntityJurisdictionRate(Landmark.Domain.MainModule.Entities.JurisdictionRate entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.JurisdictionRate> ChangeEntityJurisdictionRateAsync(Landmark.Domain.MainModule.Entities.JurisdictionRate entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.JurisdictionRate AddEntityJurisdictionRate(Landmark.Domain.MainModule.Entities.JurisdictionRate entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.JurisdictionRate> AddEntityJurisdictionRateAsync(Landmark.Domain.MainModule.Entities.JurisdictionRate entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityJurisdictionRate(Landmark.Domain.MainModule.Entities.JurisdictionRate entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityJurisdictionRateAsync(Landmark.Domain.MainModule.Entities.JurisdictionRate entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.LogInfo> GetAllEntitiesLogInfo(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.LogInfo>> GetAllEntitiesLogInfoAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.LogInfo GetByIdLogInfo(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LogInfo> GetByIdLogInfoAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.LogInfo ChangeEntityLogInfo(Landmark.Domain.MainModule.Entities.LogInfo entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LogInfo> ChangeEntityLogInfoAsync(Landmark.Domain.MainModule.Entities.LogInfo entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.LogInfo AddEntityLogInfo(Landmark.Domain.MainModule.Entities.LogInfo entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LogInfo> AddEntityLogInfoAsync(Landmark.Domain.MainModule.Entities.LogInfo entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityLogInfo(Landmark.Domain.MainModule.Entities.LogInfo entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityLogInfoAsync(Landmark.Domain.MainModule.Entities.LogInfo entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.LoginHistory> GetAllEntitiesLoginHistory(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.LoginHistory>> GetAllEntitiesLoginHistoryAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.LoginHistory GetByIdLoginHistory(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LoginHistory> GetByIdLoginHistoryAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.LoginHistory ChangeEntityLoginHistory(Landmark.Domain.MainModule.Entities.LoginHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LoginHistory> ChangeEntityLoginHistoryAsync(Landmark.Domain.MainModule.Entities.LoginHistory entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.LoginHistory AddEntityLoginHistory(Landmark.Domain.MainModule.Entities.LoginHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LoginHistory> AddEntityLoginHistoryAsync(Landmark.Domain.MainModule.Entities.LoginHistory entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityLoginHistory(Landmark.Domain.MainModule.Entities.LoginHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityLoginHistoryAsync(Landmark.Domain.MainModule.Entities.LoginHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.LookupList> GetAllEntitiesLookupList(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.LookupList>> GetAllEntitiesLookupListAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.LookupList GetByIdLookupList(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LookupList> GetByIdLookupListAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.LookupList ChangeEntityLookupList(Landmark.Domain.MainModule.Entities.LookupList entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LookupList> ChangeEntityLookupListAsync(Landmark.Domain.MainModule.Entities.LookupList entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.LookupList AddEntityLookupList(Landmark.Domain.MainModule.Entities.LookupList entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.LookupList> AddEntityLookupListAsync(Landmark.Domain.MainModule.Entities.LookupList entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityLookupList(Landmark.Domain.MainModule.Entities.LookupList entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityLookupListAsync(Landmark.Domain.MainModule.Entities.LookupList entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.MarriageKioskStateCode> GetAllEntitiesMarriageKioskStateCode(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.MarriageKioskStateCode>> GetAllEntitiesMarriageKioskStateCodeAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.MarriageKioskStateCode GetByIdMarriageKioskStateCode(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.MarriageKioskStateCode> GetByIdMarriageKioskStateCodeAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.MarriageKioskStateCode ChangeEntityMarriageKioskStateCode(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.MarriageKioskStateCode> ChangeEntityMarriageKioskStateCodeAsync(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.MarriageKioskStateCode AddEntityMarriageKioskStateCode(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.MarriageKioskStateCode> AddEntityMarriageKioskStateCodeAsync(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityMarriageKioskStateCode(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityMarriageKioskStateCodeAsync(Landmark.Domain.MainModule.Entities.MarriageKioskStateCode entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Nickname> GetAllEntitiesNickname(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Nickname>> GetAllEntitiesNicknameAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Nickname GetByIdNickname(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Nickname> GetByIdNicknameAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Nickname ChangeEntityNickname(Landmark.Domain.MainModule.Entities.Nickname entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Nickname> ChangeEntityNicknameAsync(Landmark.Domain.MainModule.Entities.Nickname entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Nickname AddEntityNickname(Landmark.Domain.MainModule.Entities.Nickname entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Nickname> AddEntityNicknameAsync(Landmark.Domain.MainModule.Entities.Nickname entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityNickname(Landmark.Domain.MainModule.Entities.Nickname entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityNicknameAsync(Landmark.Domain.MainModule.Entities.Nickname entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order> GetAllEntitiesOrder(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order>> GetAllEntitiesOrderAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order GetByIdOrder(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetByIdOrderAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order ChangeEntityOrder(Landmark.Domain.MainModule.Entities.Order entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> ChangeEntityOrderAsync(Landmark.Domain.MainModule.Entities.Order entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order AddEntityOrder(Landmark.Domain.MainModule.Entities.Order entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> AddEntityOrderAsync(Landmark.Domain.MainModule.Entities.Order entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityOrder(Landmark.Domain.MainModule.Entities.Order entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityOrderAsync(Landmark.Domain.MainModule.Entities.Order entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.OrderEmailSubscription> GetAllEntitiesOrderEmailSubscription(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.OrderEmailSubscription>> GetAllEntitiesOrderEmailSubscriptionAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.OrderEmailSubscription GetByIdOrderEmailSubscription(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.OrderEmailSubscription> GetByIdOrderEmailSubscriptionAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentGA ChangeEntityDocumentGA(Landmark.Domain.MainModule.Entities.DocumentGA entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentGA> ChangeEntityDocumentGAAsync(Landmark.Domain.MainModule.Entities.DocumentGA entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentGA AddEntityDocumentGA(Landmark.Domain.MainModule.Entities.DocumentGA entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentGA> AddEntityDocumentGAAsync(Landmark.Domain.MainModule.Entities.DocumentGA entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentGA(Landmark.Domain.MainModule.Entities.DocumentGA entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentGAAsync(Landmark.Domain.MainModule.Entities.DocumentGA entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentGroup> GetAllEntitiesDocumentGroup(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentGroup>> GetAllEntitiesDocumentGroupAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentGroup GetByIdDocumentGroup(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentGroup> GetByIdDocumentGroupAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentGroup ChangeEntityDocumentGroup(Landmark.Domain.MainModule.Entities.DocumentGroup entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentGroup> ChangeEntityDocumentGroupAsync(Landmark.Domain.MainModule.Entities.DocumentGroup entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentGroup AddEntityDocumentGroup(Landmark.Domain.MainModule.Entities.DocumentGroup entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentGroup> AddEntityDocumentGroupAsync(Landmark.Domain.MainModule.Entities.DocumentGroup entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentGroup(Landmark.Domain.MainModule.Entities.DocumentGroup entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentGroupAsync(Landmark.Domain.MainModule.Entities.DocumentGroup entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentImage> GetAllEntitiesDocumentImage(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentImage>> GetAllEntitiesDocumentImageAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentImage GetByIdDocumentImage(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentImage> GetByIdDocumentImageAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentImage ChangeEntityDocumentImage(Landmark.Domain.MainModule.Entities.DocumentImage entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentImage> ChangeEntityDocumentImageAsync(Landmark.Domain.MainModule.Entities.DocumentImage entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentImage AddEntityDocumentImage(Landmark.Domain.MainModule.Entities.DocumentImage entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentImage> AddEntityDocumentImageAsync(Landmark.Domain.MainModule.Entities.DocumentImage entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentImage(Landmark.Domain.MainModule.Entities.DocumentImage entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentImageAsync(Landmark.Domain.MainModule.Entities.DocumentImage entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegal> GetAllEntitiesDocumentLegal(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegal>> GetAllEntitiesDocumentLegalAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegal GetByIdDocumentLegal(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegal> GetByIdDocumentLegalAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegal ChangeEntityDocumentLegal(Landmark.Domain.MainModule.Entities.DocumentLegal entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegal> ChangeEntityDocumentLegalAsync(Landmark.Domain.MainModule.Entities.DocumentLegal entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegal AddEntityDocumentLegal(Landmark.Domain.MainModule.Entities.DocumentLegal entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegal> AddEntityDocumentLegalAsync(Landmark.Domain.MainModule.Entities.DocumentLegal entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentLegal(Landmark.Domain.MainModule.Entities.DocumentLegal entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentLegalAsync(Landmark.Domain.MainModule.Entities.DocumentLegal entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalGA> GetAllEntitiesDocumentLegalGA(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalGA>> GetAllEntitiesDocumentLegalGAAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegalGA GetByIdDocumentLegalGA(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalGA> GetByIdDocumentLegalGAAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegalGA ChangeEntityDocumentLegalGA(Landmark.Domain.MainModule.Entities.DocumentLegalGA entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<ZipCode> ChangeEntityZipCodeAsync(ZipCode entity, string securityToken, string userName);

        [OperationContract]
        ZipCode AddEntityZipCode(ZipCode entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<ZipCode> AddEntityZipCodeAsync(ZipCode entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityZipCode(ZipCode entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityZipCodeAsync(ZipCode entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Abbreviation> GetAllAbreviations(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Abbreviation>> GetAllAbreviationsAsync(string securityToken, string userName);

        [OperationContract]
        void ChangeAbbreviation(Abbreviation abbreviation, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ChangeAbbreviationAsync(Abbreviation abbreviation, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Role> GetAllRoles(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Role>> GetAllRolesAsync(string securityToken, string userName);

        [OperationContract]
        void ChangeRole(Role entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ChangeRoleAsync(Role entity, string securityToken, string userName);

        [OperationContract]
        void AddRole(Role entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task AddRoleAsync(Role entity, string securityToken, string userName);

        [OperationContract]
        void DeleteRole(Role entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteRoleAsync(Role entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Query> GetAllQueries(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Query>> GetAllQueriesAsync(string securityToken, string userName);

        [OperationContract]
        void ChangeQuery(Query entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ChangeQueryAsync(Query entity, string securityToken, string userName);

        [OperationContract]
        void AddQuery(Query entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task AddQueryAsync(Query entity, string securityToken, string userName);

        [OperationContract]
        void DeleteQuery(Query entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteQueryAsync(Query entity, string securityToken, string userName);

        [OperationContract]
        byte[] GetReportDataTable(Query entity, Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetReportDataTableAsync(Query entity, Order order, string securityToken, string userName);

        [OperationContract]
        byte[] GetReportDataTableByKey(string key, Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetReportDataTableByKeyAsync(string key, Order order, string securityToken, string userName);

        [OperationContract]
        byte[] GetReportDataTable1(Query entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetReportDataTable1Async(Query entity, string securityToken, string userName);

        [OperationContract]
        byte[] GetReportDataTableByKey1(string key, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetReportDataTableByKey1Async(string key, string securityToken, string userName);

        [OperationContract]
        byte[] GetReportFile(Query entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetReportFileAsync(Query entity, string securityToken, string userName);

        [OperationContract]
        void ImportReport(ReportDTO dto, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ImportReportAsync(ReportDTO dto, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<LookupListComboItem> GetComboListItems(string query, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<LookupListComboItem>> GetComboListItemsAsync(string query, string securityToken, string userName);

        [OperationContract]
        bool ShouldShowWatermarkOnImage(long docId, long userId, long webuserId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> ShouldShowWatermarkOnImageAsync(long docId, long userId, long webuserId, string securityToken, string userName);

        [OperationContract]
        Book GetBookForDocumentID(long id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Book> GetBookForDocumentIDAsync(long id, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Queue> GetAllQueueItems(QueueItemType type, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Queue>> GetAllQueueItemsAsync(QueueItemType type, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<PaperQueue> GetPaperQueueItems(PaperQueueType type, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<PaperQueue>> GetPaperQueueItemsAsync(PaperQueueType type, string securityToken, string userName);

        [OperationContract]
        Queue ChangeQueueItemHold(Queue item, long loggedInUser, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Queue> ChangeQueueItemHoldAsync(Queue item, long loggedInUser, string securityToken, string userName);

        [OperationContract]
        RedactionRequest ChangeEntityRedactionRequest(RedactionRequest entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RedactionRequest> ChangeEntityRedactionRequestAsync(RedactionRequest entity, string securityToken, string userName);

        [OperationContract]
        RedactionRequest AddEntityRedactionRequest(RedactionRequest entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RedactionRequest> AddEntityRedactionRequestAsync(RedactionRequest entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityRedactionRequest(RedactionRequest entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityRedactionRequestAsync(RedactionRequest entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<RedactionRequestDocument> GetAllEntitiesRedactionRequestDocument(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RedactionRequestDocument>> GetAllEntitiesRedactionRequestDocumentAsync(string securityToken, string userName);

        [OperationContract]
        RedactionRequestDocument GetByIdRedactionRequestDocument(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RedactionRequestDocument> GetByIdRedactionRequestDocumentAsync(long Id, string securityToken, string userName);

        [OperationContract]
        RedactionRequestDocument ChangeEntityRedactionRequestDocument(RedactionRequestDocument entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RedactionRequestDocument> ChangeEntityRedactionRequestDocumentAsync(RedactionRequestDocument entity, string securityToken, string userName);

        [OperationContract]
        RedactionRequestDocument AddEntityRedactionRequestDocument(RedactionRequestDocument entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RedactionRequestDocument> AddEntityRedactionRequestDocumentAsync(RedactionRequestDocument entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityRedactionRequestDocument(RedactionRequestDocument entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityRedactionRequestDocumentAsync(RedactionRequestDocument entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Refund> GetAllEntitiesRefund(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Refund>> GetAllEntitiesRefundAsync(string securityToken, string userName);

        [OperationContract]
        Refund GetByIdRefund(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Refund> GetByIdRefundAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Refund ChangeEntityRefund(Refund entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Refund> ChangeEntityRefundAsync(Refund entity, string securityToken, string userName);

        [OperationContract]
        Refund AddEntityRefund(Refund entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Refund> AddEntityRefundAsync(Refund entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityRefund(Refund entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityRefundAsync(Refund entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<RefundApproval> GetAllEntitiesRefundApproval(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RefundApproval>> GetAllEntitiesRefundApprovalAsync(string securityToken, string userName);

        [OperationContract]
        RefundApproval GetByIdRefundApproval(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RefundApproval> GetByIdRefundApprovalAsync(long Id, string securityToken, string userName);

        [OperationContract]
        RefundApproval ChangeEntityRefundApproval(RefundApproval entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RefundApproval> ChangeEntityRefundApprovalAsync(RefundApproval entity, string securityToken, string userName);

        [OperationContract]
        RefundApproval AddEntityRefundApproval(RefundApproval entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RefundApproval> AddEntityRefundApprovalAsync(RefundApproval entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityRefundApproval(RefundApproval entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityRefundApprovalAsync(RefundApproval entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<RefundApprovalLevel> GetAllEntitiesRefundApprovalLevel(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RefundApprovalLevel>> GetAllEntitiesRefundApprovalLevelAsync(string securityToken, string userName);

        [OperationContract]
        RefundApprovalLevel GetByIdRefundApprovalLevel(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RefundApprovalLevel> GetByIdRefundApprovalLevelAsync(long Id, string securityToken, string userName);

        [OperationContract]
        RefundApprovalLevel ChangeEntityRefundApprovalLevel(RefundApprovalLevel entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RefundApprovalLevel> ChangeEntityRefundApprovalLevelAsync(RefundApprovalLevel entity, string securityToken, string userName);

        [OperationContract]
        RefundApprovalLevel AddEntityRefundApprovalLevel(RefundApprovalLevel entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RefundApprovalLevel> AddEntityRefundApprovalLevelAsync(RefundApprovalLevel entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityRefundApprovalLevel(RefundApprovalLevel entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityRefundApprovalLevelAsync(RefundApprovalLevel entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Right> GetAllEntitiesRight(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Right>> GetAllEntitiesRightAsync(string securityToken, string userName);

        [OperationContract]
        Right GetByIdRight(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Right> GetByIdRightAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Right ChangeEntityRight(Right entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Right> ChangeEntityRightAsync(Right entity, string securityToken, string userName);

        [OperationContract]
        Right AddEntityRight(Right entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Right> AddEntityRightAsync(Right entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityRight(Right entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityRightAsync(Right entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Role> GetAllEntitiesRole(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Role>> GetAllEntitiesRoleAsync(string securityToken, string userName);

        [OperationContract]
        Role GetByIdRole(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Role> GetByIdRoleAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Role ChangeEntityRole(Role entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Role> ChangeEntityRoleAsync(Role entity, string securityToken, string userName);

        [OperationContract]
        Role AddEntityRole(Role entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Role> AddEntityRoleAsync(Role entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityRole(Role entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityRoleAsync(Role entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<RoleRight> GetAllEntitiesRoleRight(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<RoleRight>> GetAllEntitiesRoleRightAsync(string securityToken, string userName);

        [OperationContract]
        RoleRight GetByIdRoleRight(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RoleRight> GetByIdRoleRightAsync(long Id, string securityToken, string userName);

        [OperationContract]
        RoleRight ChangeEntityRoleRight(RoleRight entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RoleRight> ChangeEntityRoleRightAsync(RoleRight entity, string securityToken, string userName);

        [OperationContract]
        RoleRight AddEntityRoleRight(RoleRight entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<RoleRight> AddEntityRoleRightAsync(RoleRight entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityRoleRight(RoleRight entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityRoleRightAsync(RoleRight entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityReceiptPaymentAsync(Landmark.Domain.MainModule.Entities.ReceiptPayment entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPaymentImage> GetAllEntitiesReceiptPaymentImage(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPaymentImage>> GetAllEntitiesReceiptPaymentImageAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ReceiptPaymentImage GetByIdReceiptPaymentImage(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPaymentImage> GetByIdReceiptPaymentImageAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ReceiptPaymentImage ChangeEntityReceiptPaymentImage(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPaymentImage> ChangeEntityReceiptPaymentImageAsync(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ReceiptPaymentImage AddEntityReceiptPaymentImage(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPaymentImage> AddEntityReceiptPaymentImageAsync(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityReceiptPaymentImage(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityReceiptPaymentImageAsync(Landmark.Domain.MainModule.Entities.ReceiptPaymentImage entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Redact> GetAllEntitiesRedact(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Redact>> GetAllEntitiesRedactAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Redact GetByIdRedact(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Redact> GetByIdRedactAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Redact ChangeEntityRedact(Landmark.Domain.MainModule.Entities.Redact entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Redact> ChangeEntityRedactAsync(Landmark.Domain.MainModule.Entities.Redact entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Redact AddEntityRedact(Landmark.Domain.MainModule.Entities.Redact entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Redact> AddEntityRedactAsync(Landmark.Domain.MainModule.Entities.Redact entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityRedact(Landmark.Domain.MainModule.Entities.Redact entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityRedactAsync(Landmark.Domain.MainModule.Entities.Redact entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RedactionRequest> GetAllEntitiesRedactionRequest(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RedactionRequest>> GetAllEntitiesRedactionRequestAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.RedactionRequest GetByIdRedactionRequest(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.RedactionRequest> GetByIdRedactionRequestAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Endorsement ChangeEntityEndorsement(Landmark.Domain.MainModule.Entities.Endorsement entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Endorsement> ChangeEntityEndorsementAsync(Landmark.Domain.MainModule.Entities.Endorsement entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Endorsement AddEntityEndorsement(Landmark.Domain.MainModule.Entities.Endorsement entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Endorsement> AddEntityEndorsementAsync(Landmark.Domain.MainModule.Entities.Endorsement entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityEndorsement(Landmark.Domain.MainModule.Entities.Endorsement entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityEndorsementAsync(Landmark.Domain.MainModule.Entities.Endorsement entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.BelmeTro> GetAllEntitiesBelmeTro(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.BelmeTro>> GetAllEntitiesBelmeTroAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.BelmeTro GetByIdBelmeTro(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTro> GetByIdBelmeTroAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.BelmeTro ChangeEntityBelmeTro(Landmark.Domain.MainModule.Entities.BelmeTro entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTro> ChangeEntityBelmeTroAsync(Landmark.Domain.MainModule.Entities.BelmeTro entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.BelmeTro AddEntityBelmeTro(Landmark.Domain.MainModule.Entities.BelmeTro entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTro> AddEntityBelmeTroAsync(Landmark.Domain.MainModule.Entities.BelmeTro entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityBelmeTro(Landmark.Domain.MainModule.Entities.BelmeTro entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityBelmeTroAsync(Landmark.Domain.MainModule.Entities.BelmeTro entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.BelmeTroDocumentType> GetAllEntitiesBelmeTroDocumentType(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.BelmeTroDocumentType>> GetAllEntitiesBelmeTroDocumentTypeAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.BelmeTroDocumentType GetByIdBelmeTroDocumentType(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTroDocumentType> GetByIdBelmeTroDocumentTypeAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.BelmeTroDocumentType ChangeEntityBelmeTroDocumentType(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTroDocumentType> ChangeEntityBelmeTroDocumentTypeAsync(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.BelmeTroDocumentType AddEntityBelmeTroDocumentType(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTroDocumentType> AddEntityBelmeTroDocumentTypeAsync(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityBelmeTroDocumentType(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityBelmeTroDocumentTypeAsync(Landmark.Domain.MainModule.Entities.BelmeTroDocumentType entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.BelmeTroParticipant> GetAllEntitiesBelmeTroParticipant(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.BelmeTroParticipant>> GetAllEntitiesBelmeTroParticipantAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.BelmeTroParticipant GetByIdBelmeTroParticipant(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTroParticipant> GetByIdBelmeTroParticipantAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.BelmeTroParticipant ChangeEntityBelmeTroParticipant(Landmark.Domain.MainModule.Entities.BelmeTroParticipant entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTroParticipant> ChangeEntityBelmeTroParticipantAsync(Landmark.Domain.MainModule.Entities.BelmeTroParticipant entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.BelmeTroParticipant AddEntityBelmeTroParticipant(Landmark.Domain.MainModule.Entities.BelmeTroParticipant entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.BelmeTroParticipant> AddEntityBelmeTroParticipantAsync(Landmark.Domain.MainModule.Entities.BelmeTroParticipant entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityBelmeTroParticipant(Landmark.Domain.MainModule.Entities.BelmeTroParticipant entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityBelmeTroParticipantAsync(Landmark.Domain.MainModule.Entities.BelmeTroParticipant entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ExportFile> GetAllEntitiesExportFile(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ExportFile>> GetAllEntitiesExportFileAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ExportFile GetByIdExportFile(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ExportFile> GetByIdExportFileAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ExportFile ChangeEntityExportFile(Landmark.Domain.MainModule.Entities.ExportFile entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ExportFile> ChangeEntityExportFileAsync(Landmark.Domain.MainModule.Entities.ExportFile entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ExportFile AddEntityExportFile(Landmark.Domain.MainModule.Entities.ExportFile entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ExportFile> AddEntityExportFileAsync(Landmark.Domain.MainModule.Entities.ExportFile entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityExportFile(Landmark.Domain.MainModule.Entities.ExportFile entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityExportFileAsync(Landmark.Domain.MainModule.Entities.ExportFile entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Fee> GetAllEntitiesFee(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Fee>> GetAllEntitiesFeeAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Fee GetByIdFee(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Fee> GetByIdFeeAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Fee ChangeEntityFee(Landmark.Domain.MainModule.Entities.Fee entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Fee> ChangeEntityFeeAsync(Landmark.Domain.MainModule.Entities.Fee entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Fee AddEntityFee(Landmark.Domain.MainModule.Entities.Fee entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Fee> AddEntityFeeAsync(Landmark.Domain.MainModule.Entities.Fee entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityFee(Landmark.Domain.MainModule.Entities.Fee entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityFeeAsync(Landmark.Domain.MainModule.Entities.Fee entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.FeeDisbursement> GetAllEntitiesFeeDisbursement(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.FeeDisbursement>> GetAllEntitiesFeeDisbursementAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.FeeDisbursement GetByIdFeeDisbursement(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.FeeDisbursement> GetByIdFeeDisbursementAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.FeeDisbursement ChangeEntityFeeDisbursement(Landmark.Domain.MainModule.Entities.FeeDisbursement entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.FeeDisbursement> ChangeEntityFeeDisbursementAsync(Landmark.Domain.MainModule.Entities.FeeDisbursement entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.FeeDisbursement AddEntityFeeDisbursement(Landmark.Domain.MainModule.Entities.FeeDisbursement entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.FeeDisbursement> AddEntityFeeDisbursementAsync(Landmark.Domain.MainModule.Entities.FeeDisbursement entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityFeeDisbursement(Landmark.Domain.MainModule.Entities.FeeDisbursement entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityFeeDisbursementAsync(Landmark.Domain.MainModule.Entities.FeeDisbursement entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.FraudAlert> GetAllEntitiesFraudAlert(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.FraudAlert>> GetAllEntitiesFraudAlertAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.FraudAlert GetByIdFraudAlert(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.FraudAlert> GetByIdFraudAlertAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.FraudAlert ChangeEntityFraudAlert(Landmark.Domain.MainModule.Entities.FraudAlert entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.FraudAlert> ChangeEntityFraudAlertAsync(Landmark.Domain.MainModule.Entities.FraudAlert entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.FraudAlert AddEntityFraudAlert(Landmark.Domain.MainModule.Entities.FraudAlert entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.FraudAlert> AddEntityFraudAlertAsync(Landmark.Domain.MainModule.Entities.FraudAlert entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityFraudAlert(Landmark.Domain.MainModule.Entities.FraudAlert entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityFraudAlertAsync(Landmark.Domain.MainModule.Entities.FraudAlert entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.GLNumber> GetAllEntitiesGLNumber(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.GLNumber>> GetAllEntitiesGLNumberAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.GLNumber GetByIdGLNumber(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.GLNumber> GetByIdGLNumberAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.GLNumber ChangeEntityGLNumber(Landmark.Domain.MainModule.Entities.GLNumber entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.GLNumber> ChangeEntityGLNumberAsync(Landmark.Domain.MainModule.Entities.GLNumber entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.GLNumber AddEntityGLNumber(Landmark.Domain.MainModule.Entities.GLNumber entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.GLNumber> AddEntityGLNumberAsync(Landmark.Domain.MainModule.Entities.GLNumber entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityGLNumber(Landmark.Domain.MainModule.Entities.GLNumber entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityGLNumberAsync(Landmark.Domain.MainModule.Entities.GLNumber entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Jurisdiction> GetAllEntitiesJurisdiction(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Jurisdiction>> GetAllEntitiesJurisdictionAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Jurisdiction GetByIdJurisdiction(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Jurisdiction> GetByIdJurisdictionAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Jurisdiction ChangeEntityJurisdiction(Landmark.Domain.MainModule.Entities.Jurisdiction entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Jurisdiction> ChangeEntityJurisdictionAsync(Landmark.Domain.MainModule.Entities.Jurisdiction entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Jurisdiction AddEntityJurisdiction(Landmark.Domain.MainModule.Entities.Jurisdiction entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Jurisdiction> AddEntityJurisdictionAsync(Landmark.Domain.MainModule.Entities.Jurisdiction entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.KioskOrderResult>> GetKioskOrdersAsync(Landmark.Domain.MainModule.Entities.KioskOrderFilter filter, string securityToken, string userName);

        [OperationContract]
        decimal GetCloseoutSum(Landmark.Domain.MainModule.Entities.CloseoutFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<decimal> GetCloseoutSumAsync(Landmark.Domain.MainModule.Entities.CloseoutFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<long> GetRecentSuspendedOrderIdsForCurrentUser(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<long>> GetRecentSuspendedOrderIdsForCurrentUserAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Closeout GetFullCloseout(long id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Closeout> GetFullCloseoutAsync(long id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Closeout SaveFullCloseout(Landmark.Domain.MainModule.Entities.Closeout item, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Closeout> SaveFullCloseoutAsync(Landmark.Domain.MainModule.Entities.Closeout item, string securityToken, string userName);

        [OperationContract]
        long GetCloseIdForSum(Landmark.Domain.MainModule.Entities.CloseoutFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<long> GetCloseIdForSumAsync(Landmark.Domain.MainModule.Entities.CloseoutFilter filter, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Torren GetFullTorren(long id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Torren> GetFullTorrenAsync(long id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Torren SaveFullTorren(Landmark.Domain.MainModule.Entities.Torren torren, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Torren> SaveFullTorrenAsync(Landmark.Domain.MainModule.Entities.Torren torren, string securityToken, string userName);

        [OperationContract]
        void SyncReplicatedDocumentImages(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SyncReplicatedDocumentImagesAsync(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ParcelJurisdiction> GetParcelJurisdictions(Landmark.Domain.MainModule.Entities.ParcelJurisdictionFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ParcelJurisdiction>> GetParcelJurisdictionsAsync(Landmark.Domain.MainModule.Entities.ParcelJurisdictionFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Refund> GetRefundsPendingExport(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Refund>> GetRefundsPendingExportAsync(string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Refund> GetRefundsPendingCheckNumber(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Refund>> GetRefundsPendingCheckNumberAsync(string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Refund> GetCustomSearchRefunds(Landmark.Domain.MainModule.Entities.RefundSearchFilter searchFilter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Refund>> GetCustomSearchRefundsAsync(Landmark.Domain.MainModule.Entities.RefundSearchFilter searchFilter, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RefundApprovalLevel> GetRefundApprovalLevels(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RefundApprovalLevel>> GetRefundApprovalLevelsAsync(string securityToken, string userName);

        [OperationContract]
        bool DoesLegalLookupIdHaveLegalsAssociated(long documentLegalLookupId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoesLegalLookupIdHaveLegalsAssociatedAsync(long documentLegalLookupId, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookup> GetLegalLookups(Landmark.Domain.MainModule.Entities.DocumentLegalSearchFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookup>> GetLegalLookupsAsync(Landmark.Domain.MainModule.Entities.DocumentLegalSearchFilter filter, string securityToken, string userName);

        [OperationContract]
        void SendbelmeTroEmails(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SendbelmeTroEmailsAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        void SaveImageToFileOrBlobWithoutCommitting(Landmark.Domain.MainModule.Entities.DocumentImageSaveProps props, Landmark.Domain.MainModule.Entities.DocumentImage docImage, bool skipDBSave, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SaveImageToFileOrBlobWithoutCommittingAsync(Landmark.Domain.MainModule.Entities.DocumentImageSaveProps props, Landmark.Domain.MainModule.Entities.DocumentImage docImage, bool skipDBSave, string securityToken, string userName);

        [OperationContract]
        bool ImageExist(long documentId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> ImageExistAsync(long documentId, string securityToken, string userName);

        [OperationContract]
        bool ImageExist1(Landmark.Domain.MainModule.Entities.DocumentImage docImage, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> ImageExist1Async(Landmark.Domain.MainModule.Entities.DocumentImage docImage, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SplitJoinDocParams SplitorJoinDoc(Landmark.Domain.MainModule.Entities.SplitJoinDocParams parms, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SplitJoinDocParams> SplitorJoinDocAsync(Landmark.Domain.MainModule.Entities.SplitJoinDocParams parms, string securityToken, string userName);

        [OperationContract]
        long AddExportPaymentOrder(System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ExportContent> exportContent, long agentId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<long> AddExportPaymentOrderAsync(System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ExportContent> exportContent, long agentId, string securityToken, string userName);

        [OperationContract]
        void SaveRedactionRequest(Landmark.Domain.MainModule.Entities.Document doc, string name, string email, string notes, System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RedactionRequestDocumentItem> files, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SaveRedactionRequestAsync(Landmark.Domain.MainModule.Entities.Document doc, string name, string email, string notes, System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RedactionRequestDocumentItem> files, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order> GetOrders(System.Collections.Generic.List<long> ids, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order>> GetOrdersAsync(System.Collections.Generic.List<long> ids, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order> GetOverDueDeferredOrdersForAgent(long agentId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order>> GetOverDueDeferredOrdersForAgentAsync(long agentId, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order> GetSuspendedOrdersForAgent(long agentId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order>> GetSuspendedOrdersForAgentAsync(long agentId, string securityToken, string userName);

        [OperationContract]
        void MoveDocumentsToOrder(System.Collections.Generic.List<long> documentIds, long orderId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task MoveDocumentsToOrderAsync(System.Collections.Generic.List<long> documentIds, long orderId, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegalLookup SaveLegalLookup(Landmark.Domain.MainModule.Entities.DocumentLegalLookup legal, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookup> SaveLegalLookupAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookup legal, string securityToken, string userName);

        [OperationContract]
        bool CheckToProcessAccountingLinks(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> CheckToProcessAccountingLinksAsync(string securityToken, string userName);

        [OperationContract]
        long GetDocumentIdByCFN(string cfn, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<long> GetDocumentIdByCFNAsync(string cfn, string securityToken, string userName);

        [OperationContract]
        void CompleteFTPSubscrition(Landmark.Domain.MainModule.Entities.Queue queue, string rejectComment, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task CompleteFTPSubscritionAsync(Landmark.Domain.MainModule.Entities.Queue queue, string rejectComment, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue> GetFTPSubscriptions(long agentId, System.DateTime from, System.DateTime to, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue>> GetFTPSubscriptionsAsync(long agentId, System.DateTime from, System.DateTime to, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Queue GetFTPSubscriptionByOrderId(long agentId, long orderId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetFTPSubscriptionByOrderIdAsync(long agentId, long orderId, string securityToken, string userName);

        [OperationContract]
        void SaveFTPSubscription(long agentId, string name, string email, string type, string dataimages, byte[] file, string extension, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SaveFTPSubscriptionAsync(long agentId, string name, string email, string type, string dataimages, byte[] file, string extension, string securityToken, string userName);

        [OperationContract]
        void CompleteServiceRequest(Landmark.Domain.MainModule.Entities.Queue queue, string rejectComment, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task CompleteServiceRequestAsync(Landmark.Domain.MainModule.Entities.Queue queue, string rejectComment, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue> GetServiceRequests(long agentId, System.DateTime from, System.DateTime to, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue>> GetServiceRequestsAsync(long agentId, System.DateTime from, System.DateTime to, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue> GetServiceRequestByOrderId(long agentId, long orderId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Queue>> GetServiceRequestByOrderIdAsync(long agentId, long orderId, string securityToken, string userName);

        [OperationContract]
        void SaveServiceRequest(long agentId, string name, string email, System.Collections.Generic.List<byte[]> files, System.Collections.Generic.List<string> extensions, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SaveServiceRequestAsync(long agentId, string name, string email, System.Collections.Generic.List<byte[]> files, System.Collections.Generic.List<string> extensions, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order UpdateWebPostageFee(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> UpdateWebPostageFeeAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order GetNewOrder(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetNewOrderAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order GetOrder(long orderId, bool transaction, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetOrderAsync(long orderId, bool transaction, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order SaveOrder(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> SaveOrderAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order PostOrder(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> PostOrderAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentType GetDocumentTypeByID(long id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentType> GetDocumentTypeByIDAsync(long id, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentTypeField> GetDocumentTypeFields(long documentTypeId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentTypeField>> GetDocumentTypeFieldsAsync(long documentTypeId, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ACHResponse ProcessACHRequest(Landmark.Domain.MainModule.Entities.ACHRequest achRequest, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ACHResponse> ProcessACHRequestAsync(Landmark.Domain.MainModule.Entities.ACHRequest achRequest, string securityToken, string userName);

        [OperationContract]
        void ProcessDocQFromIndexService(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ProcessDocQFromIndexServiceAsync(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName);

        [OperationContract]
        void ProcessDocsForQ(System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Document> docs, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ProcessDocsForQAsync(System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Document> docs, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RecentOrder> GetRecentOrders(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.RecentOrder>> GetRecentOrdersAsync(string securityToken, string userName);

        [OperationContract]
        void CaseOpened(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task CaseOpenedAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Document SaveDocumentImage(Landmark.Domain.MainModule.Entities.Document doc, System.Collections.Generic.List<byte[]> bas, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> SaveDocumentImageAsync(Landmark.Domain.MainModule.Entities.Document doc, System.Collections.Generic.List<byte[]> bas, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.EndorsementStamp GetClerkStamp(Landmark.Domain.MainModule.Entities.Order order, Landmark.Domain.MainModule.Entities.Document doc, Landmark.Domain.MainModule.Entities.DocumentImage docimg, Landmark.Domain.MainModule.Entities.EndorsementStampType type, Landmark.Domain.MainModule.Entities.Receipt receipt, Landmark.Domain.MainModule.Entities.ReceiptPayment payment, bool floating, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.EndorsementStamp> GetClerkStampAsync(Landmark.Domain.MainModule.Entities.Order order, Landmark.Domain.MainModule.Entities.Document doc, Landmark.Domain.MainModule.Entities.DocumentImage docimg, Landmark.Domain.MainModule.Entities.EndorsementStampType type, Landmark.Domain.MainModule.Entities.Receipt receipt, Landmark.Domain.MainModule.Entities.ReceiptPayment payment, bool floating, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.EndorsementStamp GetMailBackStamp(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.EndorsementStamp> GetMailBackStampAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Document GetDocumentById(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> GetDocumentByIdAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField ValidateDocLink(Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField docLink, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField> ValidateDocLinkAsync(Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField docLink, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField> ValidateDocLinks(Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField docLink, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField>> ValidateDocLinksAsync(Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField docLink, string securityToken, string userName);

        [OperationContract]
        System.Nullable<System.DateTime> GetBelmeTroSubmitDate(long id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Nullable<System.DateTime>> GetBelmeTroSubmitDateAsync(long id, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<string> GetDocLinkReference(string startsWith, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetDocLinkReferenceAsync(string startsWith, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SuspenseCode ChangeEntitySuspenseCode(Landmark.Domain.MainModule.Entities.SuspenseCode entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SuspenseCode> ChangeEntitySuspenseCodeAsync(Landmark.Domain.MainModule.Entities.SuspenseCode entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalGA> ChangeEntityDocumentLegalGAAsync(Landmark.Domain.MainModule.Entities.DocumentLegalGA entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegalGA AddEntityDocumentLegalGA(Landmark.Domain.MainModule.Entities.DocumentLegalGA entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalGA> AddEntityDocumentLegalGAAsync(Landmark.Domain.MainModule.Entities.DocumentLegalGA entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentLegalGA(Landmark.Domain.MainModule.Entities.DocumentLegalGA entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentLegalGAAsync(Landmark.Domain.MainModule.Entities.DocumentLegalGA entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookup> GetAllEntitiesDocumentLegalLookup(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookup>> GetAllEntitiesDocumentLegalLookupAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegalLookup GetByIdDocumentLegalLookup(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookup> GetByIdDocumentLegalLookupAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegalLookup ChangeEntityDocumentLegalLookup(Landmark.Domain.MainModule.Entities.DocumentLegalLookup entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookup> ChangeEntityDocumentLegalLookupAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookup entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegalLookup AddEntityDocumentLegalLookup(Landmark.Domain.MainModule.Entities.DocumentLegalLookup entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookup> AddEntityDocumentLegalLookupAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookup entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentLegalLookup(Landmark.Domain.MainModule.Entities.DocumentLegalLookup entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentLegalLookupAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookup entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail> GetAllEntitiesDocumentLegalLookupDetail(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail>> GetAllEntitiesDocumentLegalLookupDetailAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail GetByIdDocumentLegalLookupDetail(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail> GetByIdDocumentLegalLookupDetailAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail ChangeEntityDocumentLegalLookupDetail(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail> ChangeEntityDocumentLegalLookupDetailAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail AddEntityDocumentLegalLookupDetail(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail> AddEntityDocumentLegalLookupDetailAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentLegalLookupDetail(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentLegalLookupDetailAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookupDetail entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote> GetAllEntitiesDocumentLegalLookupNote(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote>> GetAllEntitiesDocumentLegalLookupNoteAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote GetByIdDocumentLegalLookupNote(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote> GetByIdDocumentLegalLookupNoteAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote ChangeEntityDocumentLegalLookupNote(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote> ChangeEntityDocumentLegalLookupNoteAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote AddEntityDocumentLegalLookupNote(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote> AddEntityDocumentLegalLookupNoteAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentLegalLookupNote(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentLegalLookupNoteAsync(Landmark.Domain.MainModule.Entities.DocumentLegalLookupNote entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentName> GetAllEntitiesDocumentName(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentName>> GetAllEntitiesDocumentNameAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentName GetByIdDocumentName(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentName> GetByIdDocumentNameAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentName ChangeEntityDocumentName(Landmark.Domain.MainModule.Entities.DocumentName entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentName> ChangeEntityDocumentNameAsync(Landmark.Domain.MainModule.Entities.DocumentName entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentName AddEntityDocumentName(Landmark.Domain.MainModule.Entities.DocumentName entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentName> AddEntityDocumentNameAsync(Landmark.Domain.MainModule.Entities.DocumentName entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentName(Landmark.Domain.MainModule.Entities.DocumentName entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentNameAsync(Landmark.Domain.MainModule.Entities.DocumentName entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentNameGA> GetAllEntitiesDocumentNameGA(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentNameGA>> GetAllEntitiesDocumentNameGAAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentNameGA GetByIdDocumentNameGA(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentNameGA> GetByIdDocumentNameGAAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentNameGA ChangeEntityDocumentNameGA(Landmark.Domain.MainModule.Entities.DocumentNameGA entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentNameGA> ChangeEntityDocumentNameGAAsync(Landmark.Domain.MainModule.Entities.DocumentNameGA entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentNameGA AddEntityDocumentNameGA(Landmark.Domain.MainModule.Entities.DocumentNameGA entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentNameGA> AddEntityDocumentNameGAAsync(Landmark.Domain.MainModule.Entities.DocumentNameGA entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentNameGA(Landmark.Domain.MainModule.Entities.DocumentNameGA entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentNameGAAsync(Landmark.Domain.MainModule.Entities.DocumentNameGA entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentReference> GetAllEntitiesDocumentReference(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentReference>> GetAllEntitiesDocumentReferenceAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentReference GetByIdDocumentReference(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentReference> GetByIdDocumentReferenceAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentReference ChangeEntityDocumentReference(Landmark.Domain.MainModule.Entities.DocumentReference entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentReference> ChangeEntityDocumentReferenceAsync(Landmark.Domain.MainModule.Entities.DocumentReference entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentReference AddEntityDocumentReference(Landmark.Domain.MainModule.Entities.DocumentReference entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentReference> AddEntityDocumentReferenceAsync(Landmark.Domain.MainModule.Entities.DocumentReference entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentReference(Landmark.Domain.MainModule.Entities.DocumentReference entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentReferenceAsync(Landmark.Domain.MainModule.Entities.DocumentReference entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentReferenceGA> GetAllEntitiesDocumentReferenceGA(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentReferenceGA>> GetAllEntitiesDocumentReferenceGAAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentReferenceGA GetByIdDocumentReferenceGA(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentReferenceGA> GetByIdDocumentReferenceGAAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentReferenceGA ChangeEntityDocumentReferenceGA(Landmark.Domain.MainModule.Entities.DocumentReferenceGA entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentReferenceGA> ChangeEntityDocumentReferenceGAAsync(Landmark.Domain.MainModule.Entities.DocumentReferenceGA entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentReferenceGA AddEntityDocumentReferenceGA(Landmark.Domain.MainModule.Entities.DocumentReferenceGA entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentReferenceGA> AddEntityDocumentReferenceGAAsync(Landmark.Domain.MainModule.Entities.DocumentReferenceGA entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentReferenceGA(Landmark.Domain.MainModule.Entities.DocumentReferenceGA entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentReferenceGAAsync(Landmark.Domain.MainModule.Entities.DocumentReferenceGA entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentType> GetAllEntitiesDocumentType(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentType>> GetAllEntitiesDocumentTypeAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentType GetByIdDocumentType(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentType> GetByIdDocumentTypeAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentType ChangeEntityDocumentType(Landmark.Domain.MainModule.Entities.DocumentType entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentType> ChangeEntityDocumentTypeAsync(Landmark.Domain.MainModule.Entities.DocumentType entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentType AddEntityDocumentType(Landmark.Domain.MainModule.Entities.DocumentType entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentType> AddEntityDocumentTypeAsync(Landmark.Domain.MainModule.Entities.DocumentType entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentType(Landmark.Domain.MainModule.Entities.DocumentType entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentTypeAsync(Landmark.Domain.MainModule.Entities.DocumentType entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentTypeFee> GetAllEntitiesDocumentTypeFee(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentTypeFee>> GetAllEntitiesDocumentTypeFeeAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentTypeFee GetByIdDocumentTypeFee(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentTypeFee> GetByIdDocumentTypeFeeAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentTypeFee ChangeEntityDocumentTypeFee(Landmark.Domain.MainModule.Entities.DocumentTypeFee entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentTypeFee> ChangeEntityDocumentTypeFeeAsync(Landmark.Domain.MainModule.Entities.DocumentTypeFee entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentTypeFee AddEntityDocumentTypeFee(Landmark.Domain.MainModule.Entities.DocumentTypeFee entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentTypeFee> AddEntityDocumentTypeFeeAsync(Landmark.Domain.MainModule.Entities.DocumentTypeFee entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentTypeFee(Landmark.Domain.MainModule.Entities.DocumentTypeFee entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentTypeFeeAsync(Landmark.Domain.MainModule.Entities.DocumentTypeFee entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentTypeField> GetAllEntitiesDocumentTypeField(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentTypeField>> GetAllEntitiesDocumentTypeFieldAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentTypeField GetByIdDocumentTypeField(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentTypeField> GetByIdDocumentTypeFieldAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentTypeField ChangeEntityDocumentTypeField(Landmark.Domain.MainModule.Entities.DocumentTypeField entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentTypeField> ChangeEntityDocumentTypeFieldAsync(Landmark.Domain.MainModule.Entities.DocumentTypeField entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.DocumentTypeField AddEntityDocumentTypeField(Landmark.Domain.MainModule.Entities.DocumentTypeField entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.DocumentTypeField> AddEntityDocumentTypeFieldAsync(Landmark.Domain.MainModule.Entities.DocumentTypeField entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityDocumentTypeField(Landmark.Domain.MainModule.Entities.DocumentTypeField entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityDocumentTypeFieldAsync(Landmark.Domain.MainModule.Entities.DocumentTypeField entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.EmailQueue> GetAllEntitiesEmailQueue(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.EmailQueue>> GetAllEntitiesEmailQueueAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.EmailQueue GetByIdEmailQueue(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.EmailQueue> GetByIdEmailQueueAsync(long Id, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Right> GetExclusionRightsForBooks(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Right>> GetExclusionRightsForBooksAsync(string securityToken, string userName);

        [OperationContract]
        void ClearRightsCache(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ClearRightsCacheAsync(string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Audit> GetAuditsByTableNameAndIds(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<long>> tables, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Audit>> GetAuditsByTableNameAndIdsAsync(System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<long>> tables, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaIndex> GetIndexes(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaIndex>> GetIndexesAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.AlphaIndex LoadIndex(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.AlphaIndex> LoadIndexAsync(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.AlphaPage GetBySequenceNumber(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, int sequenceNumber, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.AlphaPage> GetBySequenceNumberAsync(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, int sequenceNumber, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.AlphaPage GetByIndex(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, string index, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.AlphaPage> GetByIndexAsync(Landmark.Domain.MainModule.Entities.AlphaIndex alphaIndex, string index, string securityToken, string userName);

        [OperationContract]
        byte[] GetImage1(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetImage1Async(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage, string securityToken, string userName);

        [OperationContract]
        byte[] GetImageAsPNG(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetImageAsPNGAsync(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage, string securityToken, string userName);

        [OperationContract]
        byte[] GetImageAsPDF(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetImageAsPDFAsync(Landmark.Domain.MainModule.Entities.AlphaPage alphaPage, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage> GetAlphaPageAdditions(string searchType, string indexType, string additions, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage>> GetAlphaPageAdditionsAsync(string searchType, string indexType, string additions, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage> GetAlphaPageLands(string searchType, string indexType, string section, string town, string range, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage>> GetAlphaPageLandsAsync(string searchType, string indexType, string section, string town, string range, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPageDirectory> GetAlphaPageLandsFromAlphaPageDirectory(string searchType, string indexType, string section, string town, string range, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPageDirectory>> GetAlphaPageLandsFromAlphaPageDirectoryAsync(string searchType, string indexType, string section, string town, string range, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage> GetAlphaIndexByBook(string searchType, string indexType, string book, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage>> GetAlphaIndexByBookAsync(string searchType, string indexType, string book, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<string> GetAlphaIndexAdditionNames(string searchType, string indexType, string additionName, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetAlphaIndexAdditionNamesAsync(string searchType, string indexType, string additionName, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<string> GetAlphaIndexAdditionNamesFromAlphaPageDirectory(string searchType, string indexType, string additionName, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetAlphaIndexAdditionNamesFromAlphaPageDirectoryAsync(string searchType, string indexType, string additionName, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPageDirectory> GetAlphaPageAdditionsFromAlphaPageDirectory(string searchType, string indexType, string additions, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPageDirectory>> GetAlphaPageAdditionsFromAlphaPageDirectoryAsync(string searchType, string indexType, string additions, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage> GetViaFreeFormSqlStatment(string sql, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage>> GetViaFreeFormSqlStatmentAsync(string sql, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPageDirectory> GetAlphaPageDirectories(Landmark.Domain.MainModule.Entities.AlphaSearchFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPageDirectory>> GetAlphaPageDirectoriesAsync(Landmark.Domain.MainModule.Entities.AlphaSearchFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage> GetAlphaPages(Landmark.Domain.MainModule.Entities.AlphaSearchFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.AlphaPage>> GetAlphaPagesAsync(Landmark.Domain.MainModule.Entities.AlphaSearchFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SearchResult> GetSearchResults(Landmark.Domain.MainModule.Entities.SearchFilter searchFilter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SearchResult>> GetSearchResultsAsync(Landmark.Domain.MainModule.Entities.SearchFilter searchFilter, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SearchResult> GetMatchingNames(Landmark.Domain.MainModule.Entities.SearchFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SearchResult>> GetMatchingNamesAsync(Landmark.Domain.MainModule.Entities.SearchFilter filter, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Document LoadDocumentDetail(Landmark.Domain.MainModule.Entities.SearchResult sr, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> LoadDocumentDetailAsync(Landmark.Domain.MainModule.Entities.SearchResult sr, string securityToken, string userName);

        [OperationContract]
        long GetDocumentIdFromParcelId(string parcelId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<long> GetDocumentIdFromParcelIdAsync(string parcelId, string securityToken, string userName);

        [OperationContract]
        long GetDocumentIdFromClerkFileNumber(string ClerkFileNumber, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<long> GetDocumentIdFromClerkFileNumberAsync(string ClerkFileNumber, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField> LoadDocLinks(Landmark.Domain.MainModule.Entities.SearchResult sr, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Business.IndexDocLinkField>> LoadDocLinksAsync(Landmark.Domain.MainModule.Entities.SearchResult sr, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<long> GetDocumentIDs(Landmark.Domain.MainModule.Entities.SearchFilter searchFilter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<long>> GetDocumentIDsAsync(Landmark.Domain.MainModule.Entities.SearchFilter searchFilter, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.TaxDistrict> GetAllTaxDistricts(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.TaxDistrict>> GetAllTaxDistrictsAsync(string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Street> LookupStreets(string street, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Street>> LookupStreetsAsync(string street, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Document LoadDocumentDetailForOrderHistory(Landmark.Domain.MainModule.Entities.SearchResult sr, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> LoadDocumentDetailForOrderHistoryAsync(Landmark.Domain.MainModule.Entities.SearchResult sr, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Document> GetSearchDocumentsForOrderHistory(System.Collections.Generic.List<long> ids, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Document>> GetSearchDocumentsForOrderHistoryAsync(System.Collections.Generic.List<long> ids, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SearchFilter SetExcludedDocTypesOnFilter(Landmark.Domain.MainModule.Entities.SearchFilter searchFilter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SearchFilter> SetExcludedDocTypesOnFilterAsync(Landmark.Domain.MainModule.Entities.SearchFilter searchFilter, string securityToken, string userName);

        [OperationContract]
        int GetCountForSearch(Landmark.Domain.MainModule.Entities.SearchFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<int> GetCountForSearchAsync(Landmark.Domain.MainModule.Entities.SearchFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.TorrenSearchResult> GetTorrenResults(Landmark.Domain.MainModule.Entities.TorrenSearchFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.TorrenSearchResult>> GetTorrenResultsAsync(Landmark.Domain.MainModule.Entities.TorrenSearchFilter filter, string securityToken, string userName);

        [OperationContract]
        void ClearSearchCache(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ClearSearchCacheAsync(string securityToken, string userName);

        [OperationContract]
        void ExportTalnofenImages(Landmark.Domain.MainModule.Entities.TalnofenExportFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ExportTalnofenImagesAsync(Landmark.Domain.MainModule.Entities.TalnofenExportFilter filter, string securityToken, string userName);

        [OperationContract]
        string ProcessFinanceExport(Landmark.Domain.MainModule.Entities.Query query, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> ProcessFinanceExportAsync(Landmark.Domain.MainModule.Entities.Query query, string securityToken, string userName);

        [OperationContract]
        string ProcessDailyFinanceExport(System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Query> queries, System.DateTime closeoutDate, string location, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> ProcessDailyFinanceExportAsync(System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Query> queries, System.DateTime closeoutDate, string location, string securityToken, string userName);

        [OperationContract]
        string ProcessScheduledExportToProvider(Landmark.Domain.MainModule.Entities.Query query, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> ProcessScheduledExportToProviderAsync(Landmark.Domain.MainModule.Entities.Query query, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.CustomExportResult> RunCustomExport(Landmark.Domain.MainModule.Entities.Query query, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.CustomExportResult>> RunCustomExportAsync(Landmark.Domain.MainModule.Entities.Query query, string securityToken, string userName);

        [OperationContract]
        void DoWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DoWorkAsync(string securityToken, string userName);

        [OperationContract]
        void DoDocInfoWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DoDocInfoWorkAsync(string securityToken, string userName);

        [OperationContract]
        void DoBelmeTroWork(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DoBelmeTroWorkAsync(string securityToken, string userName);

        [OperationContract]
        void FraudAlertUnsubscribe(string email, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task FraudAlertUnsubscribeAsync(string email, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Schedule> GetScheduleItemsForScheduler(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Schedule>> GetScheduleItemsForSchedulerAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Schedule GetScheduleItemForScheduler(long scheduleId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Schedule> GetScheduleItemForSchedulerAsync(long scheduleId, string securityToken, string userName);

        [OperationContract]
        bool DoSendWork(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoSendWorkAsync(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName);

        [OperationContract]
        bool DoSendWorkTest(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoSendWorkTestAsync(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName);

        [OperationContract]
        bool DoReceiveWorkTest(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoReceiveWorkTestAsync(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName);

        [OperationContract]
        bool DoReceiveWork(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoReceiveWorkAsync(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, bool transferForm, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting GetRedactionSettings(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting> GetRedactionSettingsAsync(string securityToken, string userName);

        [OperationContract]
        bool DoSkipWork(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoSkipWorkAsync(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, string securityToken, string userName);

        [OperationContract]
        bool DoSendTruthDataWork(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> DoSendTruthDataWorkAsync(Landmark.Domain.MainModule.Entities.Business.Services.Redaction.RedactionRepositorySetting settings, string securityToken, string userName);

        [OperationContract]
        string TestService(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> TestServiceAsync(string securityToken, string userName);

        [OperationContract]
        bool Submit_PRIA_Package(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transacionStatus, string errors, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> Submit_PRIA_PackageAsync(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transacionStatus, string errors, string securityToken, string userName);

        [OperationContract]
        string SubmitPackage(string agentKey, string agentPassword, string priaPackage, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> SubmitPackageAsync(string agentKey, string agentPassword, string priaPackage, string securityToken, string userName);

        [OperationContract]
        string SubmitPackage_1_2(string priaPackage, string agentKey, string agentPassword, bool doNotWait, int clerkTransactionNumber, bool digitalSigned, int transactionStatus, string errors, string securityToken, string userName);

        [OperationContract]
        SuspenseCode AddEntitySuspenseCode(SuspenseCode entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<SuspenseCode> AddEntitySuspenseCodeAsync(SuspenseCode entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntitySuspenseCode(SuspenseCode entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntitySuspenseCodeAsync(SuspenseCode entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<TaxDistrict> GetAllEntitiesTaxDistrict(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<TaxDistrict>> GetAllEntitiesTaxDistrictAsync(string securityToken, string userName);

        [OperationContract]
        TaxDistrict GetByIdTaxDistrict(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<TaxDistrict> GetByIdTaxDistrictAsync(long Id, string securityToken, string userName);

        [OperationContract]
        TaxDistrict ChangeEntityTaxDistrict(TaxDistrict entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<TaxDistrict> ChangeEntityTaxDistrictAsync(TaxDistrict entity, string securityToken, string userName);

        [OperationContract]
        TaxDistrict AddEntityTaxDistrict(TaxDistrict entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<TaxDistrict> AddEntityTaxDistrictAsync(TaxDistrict entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityTaxDistrict(TaxDistrict entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityTaxDistrictAsync(TaxDistrict entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<TaxDistrictMillage> GetAllEntitiesTaxDistrictMillage(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<TaxDistrictMillage>> GetAllEntitiesTaxDistrictMillageAsync(string securityToken, string userName);

        [OperationContract]
        TaxDistrictMillage GetByIdTaxDistrictMillage(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<TaxDistrictMillage> GetByIdTaxDistrictMillageAsync(long Id, string securityToken, string userName);

        [OperationContract]
        TaxDistrictMillage ChangeEntityTaxDistrictMillage(TaxDistrictMillage entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<TaxDistrictMillage> ChangeEntityTaxDistrictMillageAsync(TaxDistrictMillage entity, string securityToken, string userName);

        [OperationContract]
        TaxDistrictMillage AddEntityTaxDistrictMillage(TaxDistrictMillage entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<TaxDistrictMillage> AddEntityTaxDistrictMillageAsync(TaxDistrictMillage entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityTaxDistrictMillage(TaxDistrictMillage entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityTaxDistrictMillageAsync(TaxDistrictMillage entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Torren> GetAllEntitiesTorren(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Torren>> GetAllEntitiesTorrenAsync(string securityToken, string userName);

        [OperationContract]
        Torren GetByIdTorren(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Torren> GetByIdTorrenAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Torren ChangeEntityTorren(Torren entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Torren> ChangeEntityTorrenAsync(Torren entity, string securityToken, string userName);

        [OperationContract]
        Torren AddEntityTorren(Torren entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Torren> AddEntityTorrenAsync(Torren entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityTorren(Torren entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityTorrenAsync(Torren entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<TorrenMemorial> GetAllEntitiesTorrenMemorial(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<TorrenMemorial>> GetAllEntitiesTorrenMemorialAsync(string securityToken, string userName);

        [OperationContract]
        TorrenMemorial GetByIdTorrenMemorial(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<TorrenMemorial> GetByIdTorrenMemorialAsync(long Id, string securityToken, string userName);

        [OperationContract]
        TorrenMemorial ChangeEntityTorrenMemorial(TorrenMemorial entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<TorrenMemorial> ChangeEntityTorrenMemorialAsync(TorrenMemorial entity, string securityToken, string userName);

        [OperationContract]
        TorrenMemorial AddEntityTorrenMemorial(TorrenMemorial entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<TorrenMemorial> AddEntityTorrenMemorialAsync(TorrenMemorial entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityTorrenMemorial(TorrenMemorial entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityTorrenMemorialAsync(TorrenMemorial entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<TorrenParty> GetAllEntitiesTorrenParty(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<TorrenParty>> GetAllEntitiesTorrenPartyAsync(string securityToken, string userName);

        [OperationContract]
        TorrenParty GetByIdTorrenParty(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<TorrenParty> GetByIdTorrenPartyAsync(long Id, string securityToken, string userName);

        [OperationContract]
        TorrenParty ChangeEntityTorrenParty(TorrenParty entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<TorrenParty> ChangeEntityTorrenPartyAsync(TorrenParty entity, string securityToken, string userName);

        [OperationContract]
        TorrenParty AddEntityTorrenParty(TorrenParty entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<TorrenParty> AddEntityTorrenPartyAsync(TorrenParty entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityTorrenParty(TorrenParty entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityTorrenPartyAsync(TorrenParty entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<User> GetAllEntitiesUser(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<User>> GetAllEntitiesUserAsync(string securityToken, string userName);

        [OperationContract]
        User GetByIdUser(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<User> GetByIdUserAsync(long Id, string securityToken, string userName);

        [OperationContract]
        User ChangeEntityUser(User entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<User> ChangeEntityUserAsync(User entity, string securityToken, string userName);

        [OperationContract]
        User AddEntityUser(User entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<User> AddEntityUserAsync(User entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityUser(User entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityUserAsync(User entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<UserPreference> GetAllEntitiesUserPreference(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<UserPreference>> GetAllEntitiesUserPreferenceAsync(string securityToken, string userName);

        [OperationContract]
        UserPreference GetByIdUserPreference(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<UserPreference> GetByIdUserPreferenceAsync(long Id, string securityToken, string userName);

        [OperationContract]
        UserPreference ChangeEntityUserPreference(UserPreference entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<UserPreference> ChangeEntityUserPreferenceAsync(UserPreference entity, string securityToken, string userName);

        [OperationContract]
        UserPreference AddEntityUserPreference(UserPreference entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<UserPreference> AddEntityUserPreferenceAsync(UserPreference entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityUserPreference(UserPreference entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityUserPreferenceAsync(UserPreference entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<UserRole> GetAllEntitiesUserRole(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<UserRole>> GetAllEntitiesUserRoleAsync(string securityToken, string userName);

        [OperationContract]
        UserRole GetByIdUserRole(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<UserRole> GetByIdUserRoleAsync(long Id, string securityToken, string userName);

        [OperationContract]
        UserRole ChangeEntityUserRole(UserRole entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<UserRole> ChangeEntityUserRoleAsync(UserRole entity, string securityToken, string userName);

        [OperationContract]
        UserRole AddEntityUserRole(UserRole entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<UserRole> AddEntityUserRoleAsync(UserRole entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityUserRole(UserRole entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityUserRoleAsync(UserRole entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<WebUser> GetAllEntitiesWebUser(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WebUser>> GetAllEntitiesWebUserAsync(string securityToken, string userName);

        [OperationContract]
        WebUser GetByIdWebUser(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<WebUser> GetByIdWebUserAsync(long Id, string securityToken, string userName);

        [OperationContract]
        WebUser ChangeEntityWebUser(WebUser entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<WebUser> ChangeEntityWebUserAsync(WebUser entity, string securityToken, string userName);

        [OperationContract]
        WebUser AddEntityWebUser(WebUser entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<WebUser> AddEntityWebUserAsync(WebUser entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityWebUser(WebUser entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityWebUserAsync(WebUser entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<WorkStation> GetAllEntitiesWorkStation(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkStation>> GetAllEntitiesWorkStationAsync(string securityToken, string userName);

        [OperationContract]
        WorkStation GetByIdWorkStation(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<WorkStation> GetByIdWorkStationAsync(long Id, string securityToken, string userName);

        [OperationContract]
        WorkStation ChangeEntityWorkStation(WorkStation entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<WorkStation> ChangeEntityWorkStationAsync(WorkStation entity, string securityToken, string userName);

        [OperationContract]
        WorkStation AddEntityWorkStation(WorkStation entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<WorkStation> AddEntityWorkStationAsync(WorkStation entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityWorkStation(WorkStation entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityWorkStationAsync(WorkStation entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<WorkStationPrinter> GetAllEntitiesWorkStationPrinter(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<WorkStationPrinter>> GetAllEntitiesWorkStationPrinterAsync(string securityToken, string userName);

        [OperationContract]
        WorkStationPrinter GetByIdWorkStationPrinter(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<WorkStationPrinter> GetByIdWorkStationPrinterAsync(long Id, string securityToken, string userName);

        [OperationContract]
        WorkStationPrinter ChangeEntityWorkStationPrinter(WorkStationPrinter entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<WorkStationPrinter> ChangeEntityWorkStationPrinterAsync(WorkStationPrinter entity, string securityToken, string userName);

        [OperationContract]
        WorkStationPrinter AddEntityWorkStationPrinter(WorkStationPrinter entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<WorkStationPrinter> AddEntityWorkStationPrinterAsync(WorkStationPrinter entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityWorkStationPrinter(WorkStationPrinter entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityWorkStationPrinterAsync(WorkStationPrinter entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<ZipCode> GetAllEntitiesZipCode(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ZipCode>> GetAllEntitiesZipCodeAsync(string securityToken, string userName);

        [OperationContract]
        ZipCode GetByIdZipCode(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<ZipCode> GetByIdZipCodeAsync(long Id, string securityToken, string userName);

        [OperationContract]
        ZipCode ChangeEntityZipCode(ZipCode entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Receipt> SaveReceiptAsync(Landmark.Domain.MainModule.Entities.Receipt receipt, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment> GetReceiptPaymentsByCloseID(long closeoutID, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment>> GetReceiptPaymentsByCloseIDAsync(long closeoutID, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment> GetReceiptPaymentsByCloseIDs(System.Collections.Generic.List<long> closeoutIDs, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment>> GetReceiptPaymentsByCloseIDsAsync(System.Collections.Generic.List<long> closeoutIDs, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Closeout> GetDaysNotClosedOutCheck(long userID, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Closeout>> GetDaysNotClosedOutCheckAsync(long userID, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Closeout> GetCloseoutsForDay(System.DateTime date, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Closeout>> GetCloseoutsForDayAsync(System.DateTime date, string securityToken, string userName);

        [OperationContract]
        long GetCloseOutId(long cashierId, System.DateTime date, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<long> GetCloseOutIdAsync(long cashierId, System.DateTime date, string securityToken, string userName);

        [OperationContract]
        void SetSystemPaymentsForCloseout(Landmark.Domain.MainModule.Entities.Closeout closeout, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SetSystemPaymentsForCloseoutAsync(Landmark.Domain.MainModule.Entities.Closeout closeout, string securityToken, string userName);

        [OperationContract]
        void SetSystemPaymentsForCloseoutWithPayments(Landmark.Domain.MainModule.Entities.Closeout closeout, System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment> payments, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SetSystemPaymentsForCloseoutWithPaymentsAsync(Landmark.Domain.MainModule.Entities.Closeout closeout, System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ReceiptPayment> payments, string securityToken, string userName);

        [OperationContract]
        void SaveCloseout(Landmark.Domain.MainModule.Entities.Closeout closeout, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SaveCloseoutAsync(Landmark.Domain.MainModule.Entities.Closeout closeout, string securityToken, string userName);

        [OperationContract]
        void SetCloseoutReconciled(Landmark.Domain.MainModule.Entities.Closeout closeout, bool reconciled, bool isSupervisor, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SetCloseoutReconciledAsync(Landmark.Domain.MainModule.Entities.Closeout closeout, bool reconciled, bool isSupervisor, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ReceiptPostParams SaveOrderReceipt(Landmark.Domain.MainModule.Entities.ReceiptPostParams entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ReceiptPostParams> SaveOrderReceiptAsync(Landmark.Domain.MainModule.Entities.ReceiptPostParams entity, string securityToken, string userName);

        [OperationContract]
        void CheckToUpdateWebUserSubscriptionMonths(Landmark.Domain.MainModule.Entities.ReceiptPostParams entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task CheckToUpdateWebUserSubscriptionMonthsAsync(Landmark.Domain.MainModule.Entities.ReceiptPostParams entity, string securityToken, string userName);

        [OperationContract]
        void CheckToUpdateWebUserSubSubscriptionMonths(Landmark.Domain.MainModule.Entities.ReceiptPostParams entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task CheckToUpdateWebUserSubSubscriptionMonthsAsync(Landmark.Domain.MainModule.Entities.ReceiptPostParams entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Document StampDocumentImage(Landmark.Domain.MainModule.Entities.Order order, Landmark.Domain.MainModule.Entities.Document doc, int imageSequence, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> StampDocumentImageAsync(Landmark.Domain.MainModule.Entities.Order order, Landmark.Domain.MainModule.Entities.Document doc, int imageSequence, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order StampAllDocumentImages(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> StampAllDocumentImagesAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Document RemoveStamp(Landmark.Domain.MainModule.Entities.Order order, Landmark.Domain.MainModule.Entities.Document doc, int imageSequence, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> RemoveStampAsync(Landmark.Domain.MainModule.Entities.Order order, Landmark.Domain.MainModule.Entities.Document doc, int imageSequence, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order StampDocumentImagesAsNecessary(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> StampDocumentImagesAsNecessaryAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order StampAndSaveDocumentImagesAsNecessary(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> StampAndSaveDocumentImagesAsNecessaryAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        void UnLockOrder(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task UnLockOrderAsync(Landmark.Domain.MainModule.Entities.Order order, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order GetNextOrderInQueue(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetNextOrderInQueueAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order GetNextOrderInQueueByAgent(long agentId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetNextOrderInQueueByAgentAsync(long agentId, string securityToken, string userName);

        [OperationContract]
        void ClearOrderCache(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ClearOrderCacheAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Queue GetNextDocumentInQueue(int queueType, string documentLocation, bool belmeTroOnly, string bookNumber, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetNextDocumentInQueueAsync(int queueType, string documentLocation, bool belmeTroOnly, string bookNumber, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Queue GetDocumentInQueueByCFN(int queueType, string cfn, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetDocumentInQueueByCFNAsync(int queueType, string cfn, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Queue GetDocumentInQueueByIndexUser(int queueType, long indexUser, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetDocumentInQueueByIndexUserAsync(int queueType, long indexUser, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Queue GetDocumentByQueueId(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetDocumentByQueueIdAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Queue GetNextProcessOrder(int type, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetNextProcessOrderAsync(int type, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Queue GetNextProcessOrderByAgent(int type, long agentId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetNextProcessOrderByAgentAsync(int type, long agentId, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Queue GetNextProcessOrderByGovtFilter(int type, int agentFilterType, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Queue> GetNextProcessOrderByGovtFilterAsync(int type, int agentFilterType, string securityToken, string userName);

        [OperationContract]
        void UnLockAllQueuesForUser(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task UnLockAllQueuesForUserAsync(string securityToken, string userName);

        [OperationContract]
        void UnLockQueue(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task UnLockQueueAsync(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName);

        [OperationContract]
        void LockQueue(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task LockQueueAsync(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName);

        [OperationContract]
        void ProcessQueue(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ProcessQueueAsync(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Document ProcessVoidedOrUnVoidedDocument(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> ProcessVoidedOrUnVoidedDocumentAsync(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<string> GetIndexFields(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetIndexFieldsAsync(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<string> GetVerifyFields(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetVerifyFieldsAsync(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName);

        [OperationContract]
        void SaveImage(Landmark.Domain.MainModule.Entities.DocumentImageSaveProps documentSaveProps, Landmark.Domain.MainModule.Entities.DocumentImage docImage, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SaveImageAsync(Landmark.Domain.MainModule.Entities.DocumentImageSaveProps documentSaveProps, Landmark.Domain.MainModule.Entities.DocumentImage docImage, string securityToken, string userName);

        [OperationContract]
        void BatchSaveImage(Landmark.Domain.MainModule.Entities.DocumentImageSaveProps props, System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentImage> docImages, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task BatchSaveImageAsync(Landmark.Domain.MainModule.Entities.DocumentImageSaveProps props, System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.DocumentImage> docImages, string securityToken, string userName);

        [OperationContract]
        byte[] GetImage(Landmark.Domain.MainModule.Entities.DocumentImage docImage, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetImageAsync(Landmark.Domain.MainModule.Entities.DocumentImage docImage, string securityToken, string userName);

        [OperationContract]
        byte[] GetImageBytes(Landmark.Domain.MainModule.Entities.DocumentImage docImage, bool suppressErrorImage, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetImageBytesAsync(Landmark.Domain.MainModule.Entities.DocumentImage docImage, bool suppressErrorImage, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Document SaveDocument(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Document> SaveDocumentAsync(Landmark.Domain.MainModule.Entities.Document doc, string securityToken, string userName);

        [OperationContract]
        void SaveProcessUnlock(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SaveProcessUnlockAsync(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName);

        [OperationContract]
        void SaveUnlock(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SaveUnlockAsync(Landmark.Domain.MainModule.Entities.Queue queue, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order> GetAgentBelmetroOrders(long agentId, System.DateTime startDate, System.DateTime endDate, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order>> GetAgentBelmetroOrdersAsync(long agentId, System.DateTime startDate, System.DateTime endDate, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order> GetWebUserOrders(long webUserId, System.DateTime startDate, System.DateTime endDate, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Order>> GetWebUserOrdersAsync(long webUserId, System.DateTime startDate, System.DateTime endDate, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order GetWebUserCartOrder(long webUserId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetWebUserCartOrderAsync(long webUserId, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order GetWebUserMonthlyOrder(long webUserId, int months, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetWebUserMonthlyOrderAsync(long webUserId, int months, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order GetWebSubUserMonthlyOrder(long webUserId, int months, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetWebSubUserMonthlyOrderAsync(long webUserId, int months, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Order GetWebUserEscrowDepositOrder(long webUserId, decimal deposit, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Order> GetWebUserEscrowDepositOrderAsync(long webUserId, decimal deposit, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.WebUser> GetSubAccounts(long masterId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.WebUser>> GetSubAccountsAsync(long masterId, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.WebUser> GetBySearchText(string text, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.WebUser>> GetBySearchTextAsync(string text, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<long> GetWebAccountUsersIds(long webUserIdOfAnyMemberInTheAccount, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<long>> GetWebAccountUsersIdsAsync(long webUserIdOfAnyMemberInTheAccount, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<long> GetPurchasedDocumentSearchIdForAccount(long webUserIdOfAnyMemberInTheAccount, System.DateTime startDate, System.DateTime endDate, long documentSearchId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<long>> GetPurchasedDocumentSearchIdForAccountAsync(long webUserIdOfAnyMemberInTheAccount, System.DateTime startDate, System.DateTime endDate, long documentSearchId, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<byte[]> GetPagesAsPNG(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, Landmark.Domain.MainModule.Entities.ImageRequestLocation location, long userId, long webuserId, int reduceToDpi, string TiffMaxSize, string TiffScaleBy, bool print, string noWaterMark, Landmark.Domain.MainModule.Entities.Business.Imaging.PrintImage imageSettings, System.Collections.Generic.List<int> pageSet, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<byte[]>> GetPagesAsPNGAsync(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, Landmark.Domain.MainModule.Entities.ImageRequestLocation location, long userId, long webuserId, int reduceToDpi, string TiffMaxSize, string TiffScaleBy, bool print, string noWaterMark, Landmark.Domain.MainModule.Entities.Business.Imaging.PrintImage imageSettings, System.Collections.Generic.List<int> pageSet, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<byte[]> GetDocumentImagePages(Landmark.Domain.MainModule.Entities.Document doc, int docuemntImageTypeAsInt, Landmark.Domain.MainModule.Entities.ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<byte[]>> GetDocumentImagePagesAsync(Landmark.Domain.MainModule.Entities.Document doc, int docuemntImageTypeAsInt, Landmark.Domain.MainModule.Entities.ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName);

        [OperationContract]
        byte[] GetSingleDocumentImagePage(Landmark.Domain.MainModule.Entities.Document doc, int imageSequence, int docuemntImageTypeAsInt, Landmark.Domain.MainModule.Entities.ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetSingleDocumentImagePageAsync(Landmark.Domain.MainModule.Entities.Document doc, int imageSequence, int docuemntImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<byte[]> GetDocumentPagesAsPDF(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<byte[]>> GetDocumentPagesAsPDFAsync(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string securityToken, string userName);

        [OperationContract]
        byte[] GetDocumentAsPDF(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetDocumentAsPDFAsync(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName);

        [OperationContract]
        byte[] GetDocumentAsTif(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetDocumentAsTifAsync(Landmark.Domain.MainModule.Entities.Document doc, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, string securityToken, string userName);

        [OperationContract]
        byte[] GetPageAsPDF(Landmark.Domain.MainModule.Entities.Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetPageAsPDFAsync(Landmark.Domain.MainModule.Entities.Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string securityToken, string userName);

        [OperationContract]
        byte[] GetPageAsTif(Landmark.Domain.MainModule.Entities.Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetPageAsTifAsync(Landmark.Domain.MainModule.Entities.Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, string noWaterMark, System.Collections.Generic.List<int> pageSet, string securityToken, string userName);

        [OperationContract]
        byte[] GetPageAsPNG(Landmark.Domain.MainModule.Entities.Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, int reduceToDpi, string TiffMaxSize, string TiffScaleBy, bool print, string noWaterMark, PrintImage imageSettings, System.Collections.Generic.List<int> pageSet, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<byte[]> GetPageAsPNGAsync(Landmark.Domain.MainModule.Entities.Document doc, int PageNumber, int documentImageTypeAsInt, ImageRequestLocation location, long userId, long webuserId, int reduceToDpi, string TiffMaxSize, string TiffScaleBy, bool print, string noWaterMark, PrintImage imageSettings, System.Collections.Generic.List<int> pageSet, string securityToken, string userName);

        [OperationContract]
        bool HasWebUserPurchasedDocument(long webUserIdOfAnyMemberInTheAccount, long documentId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> HasWebUserPurchasedDocumentAsync(long webUserIdOfAnyMemberInTheAccount, long documentId, string securityToken, string userName);

        [OperationContract]
        System.Nullable<System.DateTime> GetCurrentDateTime(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Nullable<System.DateTime>> GetCurrentDateTimeAsync(string securityToken, string userName);

        [OperationContract]
        void LogMessage(string source, string message, string type, string category, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task LogMessageAsync(string source, string message, string type, string category, string securityToken, string userName);

        [OperationContract]
        void PerformDBUpdate(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task PerformDBUpdateAsync(string securityToken, string userName);

        [OperationContract]
        Setting GetSettingByKey(string key, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Setting> GetSettingByKeyAsync(string key, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Fee> GetAllFees(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Fee>> GetAllFeesAsync(string securityToken, string userName);

        [OperationContract]
        void ChangeFee(Fee entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ChangeFeeAsync(Fee entity, string securityToken, string userName);

        [OperationContract]
        void AddFee(Fee entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task AddFeeAsync(Fee entity, string securityToken, string userName);

        [OperationContract]
        void DeleteFee(Fee entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteFeeAsync(Fee entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<ExportContent> GetExportContent(ExportFilter exportFilter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ExportContent>> GetExportContentAsync(ExportFilter exportFilter, string securityToken, string userName);

        [OperationContract]
        bool ExportImages(System.Collections.Generic.List<ExportContent> ddaFile, ExportFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> ExportImagesAsync(System.Collections.Generic.List<ExportContent> ddaFile, ExportFilter filter, string securityToken, string userName);

        [OperationContract]
        bool SaveExportFile(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> SaveExportFileAsync(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName);

        [OperationContract]
        bool SaveExportFilePerDay(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> SaveExportFilePerDayAsync(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName);

        [OperationContract]
        string RunExportQuery(Query query, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> RunExportQueryAsync(Query query, string securityToken, string userName);

        [OperationContract]
        bool CreateZeroByteFiles(ExportFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> CreateZeroByteFilesAsync(ExportFilter filter, string securityToken, string userName);

        [OperationContract]
        bool TargetPageBegin(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> TargetPageBeginAsync(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName);

        [OperationContract]
        bool TargetPageEnd(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> TargetPageEndAsync(ExportFilter filter, System.Collections.Generic.List<ExportContent> contents, string securityToken, string userName);

        [OperationContract]
        bool ExportOfflineJson(System.Collections.Generic.List<ExportContent> ddaFile, ExportFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> ExportOfflineJsonAsync(System.Collections.Generic.List<ExportContent> ddaFile, ExportFilter filter, string securityToken, string userName);

        [OperationContract]
        void SaveExportFileTalnofen(TalnofenExportFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SaveExportFileTalnofenAsync(TalnofenExportFilter filter, string securityToken, string userName);

        [OperationContract]
        void ImportTalnofenDocuments(TalnofenExportFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task ImportTalnofenDocumentsAsync(TalnofenExportFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<BinItem> GetOrdersInBins(PaperQueueType queue, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<BinItem>> GetOrdersInBinsAsync(PaperQueueType queue, string securityToken, string userName);

        [OperationContract]
        Metrics GetMetrics(FilterMetrics filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Metrics> GetMetricsAsync(FilterMetrics filter, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<UserMetric> GetUserMetrics(UserMetricFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<UserMetric>> GetUserMetricsAsync(UserMetricFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<BinMetric> GetBinMetrics(BinFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<BinMetric>> GetBinMetricsAsync(BinFilter filter, string securityToken, string userName);

        [OperationContract]
        void SetOrderDurationLocation(Order order, string location, bool save, Nullable<ProcessQueue> queue, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task SetOrderDurationLocationAsync(Order order, string location, bool save, Nullable<ProcessQueue> queue, string securityToken, string userName);

        [OperationContract]
        QueueItemType IsQueueOpen(long orderId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<QueueItemType> IsQueueOpenAsync(long orderId, string securityToken, string userName);

        [OperationContract]
        void PerformPurgeForOrdersById(System.Collections.Generic.List<long> ids, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task PerformPurgeForOrdersByIdAsync(System.Collections.Generic.List<long> ids, string securityToken, string userName);

        [OperationContract]
        void PerformPurgeForOrderById(long id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task PerformPurgeForOrderByIdAsync(long id, string securityToken, string userName);

        [OperationContract]
        void PerformPurgeForOrder(Order o, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task PerformPurgeForOrderAsync(Order o, string securityToken, string userName);

        [OperationContract]
        Document RestampDocument(Document doc, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Document> RestampDocumentAsync(Document doc, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Override> GetOverridesForOrderId(long orderId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Override>> GetOverridesForOrderIdAsync(long orderId, string securityToken, string userName);

        [OperationContract]
        bool IsOrderPendingCompletion(Order order, QueueItemType type, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> IsOrderPendingCompletionAsync(Order order, QueueItemType type, string securityToken, string userName);

        [OperationContract]
        void PutOrderInQIfNeeded(Order order, QueueItemType type, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task PutOrderInQIfNeededAsync(Order order, QueueItemType type, string securityToken, string userName);

        [OperationContract]
        decimal GetCreditCardFeeFromVendorAPI(string creditCardNumber, decimal amount, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<decimal> GetCreditCardFeeFromVendorAPIAsync(string creditCardNumber, decimal amount, string securityToken, string userName);

        [OperationContract]
        bool VendorSupportsTokensForPayments(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<bool> VendorSupportsTokensForPaymentsAsync(string securityToken, string userName);

        [OperationContract]
        string VoidPaymentWithVendor(ReceiptPayment payment, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<string> VoidPaymentWithVendorAsync(ReceiptPayment payment, string securityToken, string userName);

        [OperationContract]
        void GetTokenFromProvider(ReceiptPayment payment, Receipt receipt, Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task GetTokenFromProviderAsync(ReceiptPayment payment, Receipt receipt, Order order, string securityToken, string userName);

        [OperationContract]
        void PayProviderWithToken(ReceiptPayment payment, Receipt receipt, Order order, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task PayProviderWithTokenAsync(ReceiptPayment payment, Receipt receipt, Order order, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<ColumnInfo> GetColumnInfo(string tableList, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ColumnInfo>> GetColumnInfoAsync(string tableList, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<ZipCode> GetZipCodes(string zipcode, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<ZipCode>> GetZipCodesAsync(string zipcode, string securityToken, string userName);

        [OperationContract]
        DocumentGA GetDocumentByGADocumentId(long gaDocumentId, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<DocumentGA> GetDocumentByGADocumentIdAsync(long gaDocumentId, string securityToken, string userName);

        [OperationContract]
        DocumentGA GetDocumentGAById(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<DocumentGA> GetDocumentGAByIdAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Order GetOrderForWebImagesById(long id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Order> GetOrderForWebImagesByIdAsync(long id, string securityToken, string userName);

        [OperationContract]
        Order GetWebUserOrderById(long id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Order> GetWebUserOrderByIdAsync(long id, string securityToken, string userName);

        [OperationContract]
        Order GetOrderById_ReceiptIndex(long id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Order> GetOrderById_ReceiptIndexAsync(long id, string securityToken, string userName);

        [OperationContract]
        Order GetOrderById_OneTimeDownload(long id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Order> GetOrderById_OneTimeDownloadAsync(long id, string securityToken, string userName);

        [OperationContract]
        Order GetOrderById_EscrowEmailUSPS(long id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Order> GetOrderById_EscrowEmailUSPSAsync(long id, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<KioskOrderResult> GetKioskOrders(KioskOrderFilter filter, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Schedule> GetAllEntitiesSchedule(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Schedule>> GetAllEntitiesScheduleAsync(string securityToken, string userName);

        [OperationContract]
        Schedule GetByIdSchedule(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Schedule> GetByIdScheduleAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Schedule ChangeEntitySchedule(Schedule entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Schedule> ChangeEntityScheduleAsync(Schedule entity, string securityToken, string userName);

        [OperationContract]
        Schedule AddEntitySchedule(Schedule entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Schedule> AddEntityScheduleAsync(Schedule entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntitySchedule(Schedule entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityScheduleAsync(Schedule entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ScheduleHistory> GetAllEntitiesScheduleHistory(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.ScheduleHistory>> GetAllEntitiesScheduleHistoryAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ScheduleHistory GetByIdScheduleHistory(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ScheduleHistory> GetByIdScheduleHistoryAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ScheduleHistory ChangeEntityScheduleHistory(Landmark.Domain.MainModule.Entities.ScheduleHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ScheduleHistory> ChangeEntityScheduleHistoryAsync(Landmark.Domain.MainModule.Entities.ScheduleHistory entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.ScheduleHistory AddEntityScheduleHistory(Landmark.Domain.MainModule.Entities.ScheduleHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.ScheduleHistory> AddEntityScheduleHistoryAsync(Landmark.Domain.MainModule.Entities.ScheduleHistory entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityScheduleHistory(Landmark.Domain.MainModule.Entities.ScheduleHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityScheduleHistoryAsync(Landmark.Domain.MainModule.Entities.ScheduleHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SearchHistory> GetAllEntitiesSearchHistory(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SearchHistory>> GetAllEntitiesSearchHistoryAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SearchHistory GetByIdSearchHistory(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SearchHistory> GetByIdSearchHistoryAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SearchHistory ChangeEntitySearchHistory(Landmark.Domain.MainModule.Entities.SearchHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SearchHistory> ChangeEntitySearchHistoryAsync(Landmark.Domain.MainModule.Entities.SearchHistory entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SearchHistory AddEntitySearchHistory(Landmark.Domain.MainModule.Entities.SearchHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SearchHistory> AddEntitySearchHistoryAsync(Landmark.Domain.MainModule.Entities.SearchHistory entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntitySearchHistory(Landmark.Domain.MainModule.Entities.SearchHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntitySearchHistoryAsync(Landmark.Domain.MainModule.Entities.SearchHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SequenceNumber> GetAllEntitiesSequenceNumber(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SequenceNumber>> GetAllEntitiesSequenceNumberAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SequenceNumber GetByIdSequenceNumber(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SequenceNumber> GetByIdSequenceNumberAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SequenceNumber ChangeEntitySequenceNumber(Landmark.Domain.MainModule.Entities.SequenceNumber entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SequenceNumber> ChangeEntitySequenceNumberAsync(Landmark.Domain.MainModule.Entities.SequenceNumber entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SequenceNumber AddEntitySequenceNumber(Landmark.Domain.MainModule.Entities.SequenceNumber entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SequenceNumber> AddEntitySequenceNumberAsync(Landmark.Domain.MainModule.Entities.SequenceNumber entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntitySequenceNumber(Landmark.Domain.MainModule.Entities.SequenceNumber entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntitySequenceNumberAsync(Landmark.Domain.MainModule.Entities.SequenceNumber entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Setting> GetAllEntitiesSetting(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Setting>> GetAllEntitiesSettingAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Setting GetByIdSetting(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Setting> GetByIdSettingAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Setting ChangeEntitySetting(Landmark.Domain.MainModule.Entities.Setting entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Setting> ChangeEntitySettingAsync(Landmark.Domain.MainModule.Entities.Setting entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Setting AddEntitySetting(Landmark.Domain.MainModule.Entities.Setting entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Setting> AddEntitySettingAsync(Landmark.Domain.MainModule.Entities.Setting entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntitySetting(Landmark.Domain.MainModule.Entities.Setting entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntitySettingAsync(Landmark.Domain.MainModule.Entities.Setting entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SourceCode> GetAllEntitiesSourceCode(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SourceCode>> GetAllEntitiesSourceCodeAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SourceCode GetByIdSourceCode(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SourceCode> GetByIdSourceCodeAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SourceCode ChangeEntitySourceCode(Landmark.Domain.MainModule.Entities.SourceCode entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SourceCode> ChangeEntitySourceCodeAsync(Landmark.Domain.MainModule.Entities.SourceCode entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SourceCode AddEntitySourceCode(Landmark.Domain.MainModule.Entities.SourceCode entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SourceCode> AddEntitySourceCodeAsync(Landmark.Domain.MainModule.Entities.SourceCode entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntitySourceCode(Landmark.Domain.MainModule.Entities.SourceCode entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntitySourceCodeAsync(Landmark.Domain.MainModule.Entities.SourceCode entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Street> GetAllEntitiesStreet(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Street>> GetAllEntitiesStreetAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Street GetByIdStreet(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Street> GetByIdStreetAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Street ChangeEntityStreet(Landmark.Domain.MainModule.Entities.Street entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Street> ChangeEntityStreetAsync(Landmark.Domain.MainModule.Entities.Street entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Street AddEntityStreet(Landmark.Domain.MainModule.Entities.Street entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Street> AddEntityStreetAsync(Landmark.Domain.MainModule.Entities.Street entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityStreet(Landmark.Domain.MainModule.Entities.Street entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityStreetAsync(Landmark.Domain.MainModule.Entities.Street entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SubscriptionHistory> GetAllEntitiesSubscriptionHistory(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SubscriptionHistory>> GetAllEntitiesSubscriptionHistoryAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SubscriptionHistory GetByIdSubscriptionHistory(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SubscriptionHistory> GetByIdSubscriptionHistoryAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SubscriptionHistory ChangeEntitySubscriptionHistory(Landmark.Domain.MainModule.Entities.SubscriptionHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SubscriptionHistory> ChangeEntitySubscriptionHistoryAsync(Landmark.Domain.MainModule.Entities.SubscriptionHistory entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SubscriptionHistory AddEntitySubscriptionHistory(Landmark.Domain.MainModule.Entities.SubscriptionHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SubscriptionHistory> AddEntitySubscriptionHistoryAsync(Landmark.Domain.MainModule.Entities.SubscriptionHistory entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntitySubscriptionHistory(Landmark.Domain.MainModule.Entities.SubscriptionHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntitySubscriptionHistoryAsync(Landmark.Domain.MainModule.Entities.SubscriptionHistory entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Suspense> GetAllEntitiesSuspense(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Suspense>> GetAllEntitiesSuspenseAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Suspense GetByIdSuspense(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Suspense> GetByIdSuspenseAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Suspense ChangeEntitySuspense(Landmark.Domain.MainModule.Entities.Suspense entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Suspense> ChangeEntitySuspenseAsync(Landmark.Domain.MainModule.Entities.Suspense entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Suspense AddEntitySuspense(Landmark.Domain.MainModule.Entities.Suspense entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Suspense> AddEntitySuspenseAsync(Landmark.Domain.MainModule.Entities.Suspense entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntitySuspense(Landmark.Domain.MainModule.Entities.Suspense entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntitySuspenseAsync(Landmark.Domain.MainModule.Entities.Suspense entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SuspenseCode> GetAllEntitiesSuspenseCode(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.SuspenseCode>> GetAllEntitiesSuspenseCodeAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.SuspenseCode GetByIdSuspenseCode(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.SuspenseCode> GetByIdSuspenseCodeAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.OrderEmailSubscription ChangeEntityOrderEmailSubscription(Landmark.Domain.MainModule.Entities.OrderEmailSubscription entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.OrderEmailSubscription> ChangeEntityOrderEmailSubscriptionAsync(Landmark.Domain.MainModule.Entities.OrderEmailSubscription entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.OrderEmailSubscription AddEntityOrderEmailSubscription(Landmark.Domain.MainModule.Entities.OrderEmailSubscription entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.OrderEmailSubscription> AddEntityOrderEmailSubscriptionAsync(Landmark.Domain.MainModule.Entities.OrderEmailSubscription entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityOrderEmailSubscription(Landmark.Domain.MainModule.Entities.OrderEmailSubscription entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityOrderEmailSubscriptionAsync(Landmark.Domain.MainModule.Entities.OrderEmailSubscription entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.OrderMiscellaneou> GetAllEntitiesOrderMiscellaneou(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.OrderMiscellaneou>> GetAllEntitiesOrderMiscellaneouAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.OrderMiscellaneou GetByIdOrderMiscellaneou(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.OrderMiscellaneou> GetByIdOrderMiscellaneouAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.OrderMiscellaneou ChangeEntityOrderMiscellaneou(Landmark.Domain.MainModule.Entities.OrderMiscellaneou entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.OrderMiscellaneou> ChangeEntityOrderMiscellaneouAsync(Landmark.Domain.MainModule.Entities.OrderMiscellaneou entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.OrderMiscellaneou AddEntityOrderMiscellaneou(Landmark.Domain.MainModule.Entities.OrderMiscellaneou entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.OrderMiscellaneou> AddEntityOrderMiscellaneouAsync(Landmark.Domain.MainModule.Entities.OrderMiscellaneou entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityOrderMiscellaneou(Landmark.Domain.MainModule.Entities.OrderMiscellaneou entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task DeleteEntityOrderMiscellaneouAsync(Landmark.Domain.MainModule.Entities.OrderMiscellaneou entity, string securityToken, string userName);

        [OperationContract]
        System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Override> GetAllEntitiesOverride(string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<System.Collections.Generic.List<Landmark.Domain.MainModule.Entities.Override>> GetAllEntitiesOverrideAsync(string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Override GetByIdOverride(long Id, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Override> GetByIdOverrideAsync(long Id, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Override ChangeEntityOverride(Landmark.Domain.MainModule.Entities.Override entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Override> ChangeEntityOverrideAsync(Landmark.Domain.MainModule.Entities.Override entity, string securityToken, string userName);

        [OperationContract]
        Landmark.Domain.MainModule.Entities.Override AddEntityOverride(Landmark.Domain.MainModule.Entities.Override entity, string securityToken, string userName);

        [OperationContract]
        System.Threading.Tasks.Task<Landmark.Domain.MainModule.Entities.Override> AddEntityOverrideAsync(Landmark.Domain.MainModule.Entities.Override entity, string securityToken, string userName);

        [OperationContract]
        void DeleteEntityOverride(Landmark.Domain.MainModule.Entities.Override entity, string securityToken, string userName);
    }
}
