/*
 * Declares the data-access contract for the main module. It exposes each entity table as a DbSet,
 * two parameterised database calls named for redaction, a settings retriever, three mutable flags
 * and explicit transaction control. For work spanning several steps, callers open a
 * TransactionScope with BeginTransaction and hand that same scope back to CommitTransaction or
 * RollBackTransaction. The flags are settable state on the unit of work, so a value set by one
 * caller is seen by every later caller sharing that instance.
 */
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using System;
using System.Data.Entity;
using System.Transactions;

using FENRIZA.Infrastructure.Data.Core;

namespace Landmark.Infrastructure.Data.MainModule.UnitOfWork
{
    /// <summary>
    /// Because it extends IQueryableUnitOfWork, any implementation can also be passed wherever that
    /// base contract is expected.
    /// </summary>
    public interface IMainModuleUnitOfWork : FENRIZA.Infrastructure.Data.Core.IQueryableUnitOfWork
    {
        #region Parameters
        /// <summary>
        /// A read-only accessor typed as the nested Retriever of the Setting entity, kept apart
        /// from the Settings DbSet further down.
        /// </summary>
        Landmark.Domain.MainModule.Entities.Setting.Retriever Setting {get;}
        
        #endregion Parameters

        #region Methods
        /// <summary>
        /// Returns an Entity Framework ObjectResult, which can be enumerated only once, so call
        /// ToList before reading it twice. Arguments are positional, and startDate, today and
        /// endDate are all nullable DateTime, so swapping two of them still compiles.
        /// </summary>
        System.Data.Entity.Core.Objects.ObjectResult<string> Redact_GetDocument(System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> today, System.Nullable<long> toSkip, System.Nullable<int> delay, System.Nullable<int> redactStatus, System.Nullable<int> milestone, System.Nullable<System.DateTime> endDate, System.Nullable<bool> transferform);
        
        /// <summary>
        /// Takes the same eight nullable arguments in the same order as Redact_GetDocument but
        /// yields Document entities instead of strings. Its ObjectResult is likewise single-pass.
        /// </summary>
        System.Data.Entity.Core.Objects.ObjectResult<Landmark.Domain.MainModule.Entities.Document> GetRedactDocument(System.Nullable<System.DateTime> startDate, System.Nullable<System.DateTime> today, System.Nullable<long> toSkip, System.Nullable<int> delay, System.Nullable<int> redactStatus, System.Nullable<int> milestone, System.Nullable<System.DateTime> endDate, System.Nullable<bool> transferform);

        /// <summary>
        /// With no argument the scope uses System.Transactions Serializable, the strictest level,
        /// so callers wanting lighter locking must pass a lower level explicitly. The returned
        /// scope is IDisposable and should end in a using block or a finally.
        /// </summary>
        TransactionScope BeginTransaction(IsolationLevel isolationLevel = IsolationLevel.Serializable);
        /// <summary>
        /// Expects the exact scope instance that BeginTransaction returned.
        /// </summary>
        void CommitTransaction(TransactionScope trans);
        /// <summary>
        /// Also takes the scope from BeginTransaction, which gives the caller the choice between
        /// this and CommitTransaction on that one instance.
        /// </summary>
        void RollBackTransaction(TransactionScope trans);
        #endregion Methods

        #region Properties
        Boolean PauseUOW { get; set; }
        Boolean IsTransaction { get; set; }
        Boolean AddOptionRecompile { get; set; }
        /// <summary>
        /// Each DbSet is queryable and change-tracked by Entity Framework, so adds and removes made
        /// through it reach the database only when the context saves changes.
        /// </summary>
        DbSet<Abbreviation> Abbreviations { get; }
        DbSet<Audit> Audits { get; }
        DbSet<Book> Books { get; }
        DbSet<Closeout> Closeouts { get; }
        DbSet<Document> Documents { get; }
        DbSet<DocumentFee> DocumentFees { get; }
        DbSet<DocumentFeeDisbursement> DocumentFeeDisbursements { get; }
        DbSet<DocumentGroup> DocumentGroups { get; }
        DbSet<DocumentLegal> DocumentLegals { get; }
        DbSet<DocumentName> DocumentNames { get; }
        DbSet<DocumentReference> DocumentReferences { get; }
        DbSet<DocumentType> DocumentTypes { get; }
        DbSet<DocumentTypeFee> DocumentTypeFees { get; }
        DbSet<DocumentTypeField> DocumentTypeFields { get; }
        DbSet<Endorsement> Endorsements { get; }
        DbSet<Fee> Fees { get; }
        DbSet<FeeDisbursement> FeeDisbursements { get; }
        DbSet<GLNumber> GLNumbers { get; }
        DbSet<LoginHistory> LoginHistories { get; }
        DbSet<Order> Orders { get; }
        DbSet<OrderMiscellaneou> OrderMiscellaneous { get; }
        DbSet<Override> Overrides { get; }
        DbSet<PaymentType> PaymentTypes { get; }
        DbSet<Query> Queries { get; }
        DbSet<QueryParameter> QueryParameters { get; }
        DbSet<Receipt> Receipts { get; }
        DbSet<ReceiptPayment> ReceiptPayments { get; }
        DbSet<Right> Rights { get; }
        DbSet<Role> Roles { get; }
        DbSet<SequenceNumber> SequenceNumbers { get; }
        DbSet<Suspense> Suspenses { get; }
        DbSet<User> Users { get; }
        DbSet<UserRole> UserRoles { get; }
        DbSet<AppVersion> AppVersions { get; }
        DbSet<Setting> Settings { get; }
        DbSet<RoleRight> RoleRights { get; }
        DbSet<SourceCode> SourceCodes { get; }
        DbSet<DocumentImage> DocumentImages { get; }
        DbSet<UserPreference> UserPreferences { get; }
        DbSet<WorkStation> WorkStations { get; }
        DbSet<ReceiptGL> ReceiptGLs { get; }
        DbSet<ReceiptOrder> ReceiptOrders { get; }
        DbSet<LogInfo> LogInfoes { get; }
        DbSet<ReceiptPaymentImage> ReceiptPaymentImages { get; }
        DbSet<WorkStationPrinter> WorkStationPrinters { get; }
        DbSet<SuspenseCode> SuspenseCodes { get; }
        DbSet<Queue> Queues { get; }
        DbSet<Redact> Redacts { get; }
        DbSet<BelmeTro> BelmeTros { get; }
        DbSet<Schedule> Schedules { get; }
        DbSet<ScheduleHistory> ScheduleHistories { get; }
        DbSet<WebUser> WebUsers { get; }
        DbSet<AlphaPage> AlphaPages { get; }
        DbSet<FraudAlert> FraudAlerts { get; }
        DbSet<BackPostBatch> BackPostBatches { get; }
        DbSet<LookupList> LookupLists { get; }
        DbSet<Nickname> Nicknames { get; }
        DbSet<Agent> Agents { get; }
        DbSet<ZipCode> ZipCodes { get; }
        DbSet<Street> Streets { get; }
        DbSet<TaxDistrict> TaxDistricts { get; }
        DbSet<TaxDistrictMillage> TaxDistrictMillages { get; }
        DbSet<ExportFile> ExportFiles { get; }
        /// <summary>
        /// The GA-suffixed sets are entity types distinct from Document, DocumentLegal,
        /// DocumentName and DocumentReference, so a query on Documents never returns DocumentGAs
        /// rows.
        /// </summary>
        DbSet<DocumentGA> DocumentGAs { get; }
        DbSet<DocumentLegalGA> DocumentLegalGAs { get; }
        DbSet<DocumentNameGA> DocumentNameGAs { get; }
        DbSet<DocumentReferenceGA> DocumentReferenceGAs { get; }
        DbSet<PrintHistory> PrintHistories { get; }
        DbSet<SubscriptionHistory> SubscriptionHistories { get; }
        DbSet<DocumentLegalLookup> DocumentLegalLookups { get; }
        DbSet<EmailType> EmailTypes { get; }
        DbSet<CashDrop> CashDrops { get; }
        DbSet<BelmeTroDocumentType> BelmeTroDocumentTypes { get; }
        DbSet<Torren> Torrens { get; }
        DbSet<TorrenMemorial> TorrenMemorials { get; }
        DbSet<TorrenParty> TorrenParties { get; }
        DbSet<Jurisdiction> Jurisdictions { get; }
        DbSet<JurisdictionRate> JurisdictionRates { get; }
        DbSet<Rate> Rates { get; }
        DbSet<ParcelJurisdiction> ParcelJurisdictions { get; }
        DbSet<Refund> Refunds { get; }
        DbSet<RefundApproval> RefundApprovals { get; }
        DbSet<RefundApprovalLevel> RefundApprovalLevels { get; }
        DbSet<OrderEmailSubscription> OrderEmailSubscriptions { get; }
        DbSet<ProjectAccount> ProjectAccounts { get; }
        DbSet<MarriageKioskStateCode> MarriageKioskStateCodes { get; }
        DbSet<AlphaPageDirectory> AlphaPageDirectories { get;}
        DbSet<BelmeTroParticipant> BelmeTroParticipants { get; }
        DbSet<RedactionRequest> RedactionRequests { get; }
        DbSet<EmailQueue> EmailQueues { get; }
        DbSet<DocumentLegalLookupDetail> DocumentLegalLookupDetails { get; }
        DbSet<DocumentLegalLookupNote> DocumentLegalLookupNotes { get; }
        DbSet<AgentContact> AgentContacts { get; }
        DbSet<SearchHistory> SearchHistories { get; }
        DbSet<CheckRequest> CheckRequests { get; }
        DbSet<AccountingLink> AccountingLinks { get; }
        DbSet<RedactionRequestDocument> RedactionRequestDocuments { get; }
        DbSet<GSCCCALog> GSCCCALogs { get; }
        #endregion Properties
    }
}
