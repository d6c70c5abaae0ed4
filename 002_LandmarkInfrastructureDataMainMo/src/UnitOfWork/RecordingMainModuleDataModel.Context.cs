using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Core.Objects;
using System.Data.Entity.Infrastructure;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.Data.MainModule.UnitOfWork;

namespace Landmark.Infrastructure.Data.MainModule.UnitOfWork
{
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [DbConfigurationType(typeof(LandmarkDbConfiguration))]
    public partial class RecordingMainModuleUnitOfWork
    {
        /// <summary>
        /// Used to connect to database
        /// </summary>
        public const string ConnectionString = "name=RecordingMainModuleUnitOfWork";
        /// <summary>
        /// This is the EDM container name. It has to match the container in the model metadata for
        /// function imports to resolve.
        /// </summary>
        public const string ContainerName = "RecordingMainModuleUnitOfWork";

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // This context runs from the EDMX model; code-first model building is blocked
            // deliberately.
            throw new UnintentionalCodeFirstException();
        }


        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Abbreviation> Abbreviations { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Audit> Audits { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Book> Books { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Closeout> Closeouts { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Document> Documents { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentFee> DocumentFees { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentFeeDisbursement> DocumentFeeDisbursements { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentGroup> DocumentGroups { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentLegal> DocumentLegals { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentName> DocumentNames { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentReference> DocumentReferences { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentType> DocumentTypes { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentTypeFee> DocumentTypeFees { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentTypeField> DocumentTypeFields { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Endorsement> Endorsements { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Fee> Fees { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<FeeDisbursement> FeeDisbursements { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<GLNumber> GLNumbers { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<LoginHistory> LoginHistories { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Order> Orders { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<OrderMiscellaneou> OrderMiscellaneous { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Override> Overrides { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<PaymentType> PaymentTypes { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Query> Queries { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<QueryParameter> QueryParameters { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Receipt> Receipts { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<ReceiptPayment> ReceiptPayments { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Right> Rights { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Role> Roles { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<SequenceNumber> SequenceNumbers { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Suspense> Suspenses { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<User> Users { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<UserRole> UserRoles { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<AppVersion> AppVersions { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Setting> Settings { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<RoleRight> RoleRights { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<SourceCode> SourceCodes { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentImage> DocumentImages { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<UserPreference> UserPreferences { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<WorkStation> WorkStations { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<ReceiptGL> ReceiptGLs { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<ReceiptOrder> ReceiptOrders { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<LogInfo> LogInfoes { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<ReceiptPaymentImage> ReceiptPaymentImages { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<WorkStationPrinter> WorkStationPrinters { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<SuspenseCode> SuspenseCodes { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Queue> Queues { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Redact> Redacts { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<BelmeTro> BelmeTros { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Schedule> Schedules { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<ScheduleHistory> ScheduleHistories { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<WebUser> WebUsers { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<AlphaPage> AlphaPages { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<FraudAlert> FraudAlerts { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<BackPostBatch> BackPostBatches { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<LookupList> LookupLists { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Nickname> Nicknames { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Agent> Agents { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<ZipCode> ZipCodes { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Street> Streets { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<TaxDistrict> TaxDistricts { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<TaxDistrictMillage> TaxDistrictMillages { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<ExportFile> ExportFiles { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentGA> DocumentGAs { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentLegalGA> DocumentLegalGAs { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentNameGA> DocumentNameGAs { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentReferenceGA> DocumentReferenceGAs { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<PrintHistory> PrintHistories { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<SubscriptionHistory> SubscriptionHistories { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentLegalLookup> DocumentLegalLookups { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<EmailType> EmailTypes { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<CashDrop> CashDrops { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<BelmeTroDocumentType> BelmeTroDocumentTypes { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Torren> Torrens { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<TorrenMemorial> TorrenMemorials { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<TorrenParty> TorrenParties { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Jurisdiction> Jurisdictions { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<JurisdictionRate> JurisdictionRates { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Rate> Rates { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<ParcelJurisdiction> ParcelJurisdictions { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<Refund> Refunds { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<RefundApproval> RefundApprovals { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<RefundApprovalLevel> RefundApprovalLevels { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<OrderEmailSubscription> OrderEmailSubscriptions { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<ProjectAccount> ProjectAccounts { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<MarriageKioskStateCode> MarriageKioskStateCodes { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<AlphaPageDirectory> AlphaPageDirectories { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<BelmeTroParticipant> BelmeTroParticipants { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<RedactionRequest> RedactionRequests { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<EmailQueue> EmailQueues { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentLegalLookupDetail> DocumentLegalLookupDetails { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<DocumentLegalLookupNote> DocumentLegalLookupNotes { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<AgentContact> AgentContacts { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<SearchHistory> SearchHistories { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<CheckRequest> CheckRequests { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<AccountingLink> AccountingLinks { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<RedactionRequestDocument> RedactionRequestDocuments { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public virtual DbSet<GSCCCALog> GSCCCALogs { get; set; }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        /// <param name="startDate">No Metadata Documentation available.</param>
        /// <param name="today">No Metadata Documentation available.</param>
        /// <param name="toSkip">No Metadata Documentation available.</param>
        /// <param name="delay">No Metadata Documentation available.</param>
        /// <param name="redactStatus">No Metadata Documentation available.</param>
        /// <param name="milestone">No Metadata Documentation available.</param>
        /// <param name="endDate">No Metadata Documentation available.</param>
        /// <param name="transferform">No Metadata Documentation available.</param>
        public virtual ObjectResult<string> Redact_GetDocument(Nullable<global::System.DateTime> startDate, Nullable<global::System.DateTime> today, Nullable<long> toSkip, Nullable<int> delay, Nullable<int> redactStatus, Nullable<int> milestone, Nullable<global::System.DateTime> endDate, Nullable<bool> transferform)
        {
            // Null arguments still create a typed parameter, so the procedure gets DBNull with a
            // known type.
            var startDateParameter = startDate.HasValue ?
                new ObjectParameter("StartDate", startDate) :
                new ObjectParameter("StartDate", typeof(global::System.DateTime));

            var todayParameter = today.HasValue ?
                new ObjectParameter("Today", today) :
                new ObjectParameter("Today", typeof(global::System.DateTime));

            // ToSkip is a long, and the procedure parameter has to accept bigint.
            var toSkipParameter = toSkip.HasValue ?
                new ObjectParameter("ToSkip", toSkip) :
                new ObjectParameter("ToSkip", typeof(long));

            var delayParameter = delay.HasValue ?
                new ObjectParameter("Delay", delay) :
                new ObjectParameter("Delay", typeof(int));

            var redactStatusParameter = redactStatus.HasValue ?
                new ObjectParameter("RedactStatus", redactStatus) :
                new ObjectParameter("RedactStatus", typeof(int));

            var milestoneParameter = milestone.HasValue ?
                new ObjectParameter("Milestone", milestone) :
                new ObjectParameter("Milestone", typeof(int));

            var endDateParameter = endDate.HasValue ?
                new ObjectParameter("EndDate", endDate) :
                new ObjectParameter("EndDate", typeof(global::System.DateTime));

            var transferformParameter = transferform.HasValue ?
                new ObjectParameter("Transferform", transferform) :
                new ObjectParameter("Transferform", typeof(bool));

            // Returns a single string column. Results are not tracked entities.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("Redact_GetDocument", startDateParameter, todayParameter, toSkipParameter, delayParameter, redactStatusParameter, milestoneParameter, endDateParameter, transferformParameter);
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        /// <param name="startDate">No Metadata Documentation available.</param>
        /// <param name="today">No Metadata Documentation available.</param>
        /// <param name="toSkip">No Metadata Documentation available.</param>
        /// <param name="delay">No Metadata Documentation available.</param>
        /// <param name="redactStatus">No Metadata Documentation available.</param>
        /// <param name="milestone">No Metadata Documentation available.</param>
        /// <param name="endDate">No Metadata Documentation available.</param>
        /// <param name="transferform">No Metadata Documentation available.</param>
        public virtual ObjectResult<Document> GetRedactDocument(Nullable<global::System.DateTime> startDate, Nullable<global::System.DateTime> today, Nullable<long> toSkip, Nullable<int> delay, Nullable<int> redactStatus, Nullable<int> milestone, Nullable<global::System.DateTime> endDate, Nullable<bool> transferform)
        {
            var startDateParameter = startDate.HasValue ?
                new ObjectParameter("StartDate", startDate) :
                new ObjectParameter("StartDate", typeof(global::System.DateTime));

            var todayParameter = today.HasValue ?
                new ObjectParameter("Today", today) :
                new ObjectParameter("Today", typeof(global::System.DateTime));

            var toSkipParameter = toSkip.HasValue ?
                new ObjectParameter("ToSkip", toSkip) :
                new ObjectParameter("ToSkip", typeof(long));

            var delayParameter = delay.HasValue ?
                new ObjectParameter("Delay", delay) :
                new ObjectParameter("Delay", typeof(int));

            var redactStatusParameter = redactStatus.HasValue ?
                new ObjectParameter("RedactStatus", redactStatus) :
                new ObjectParameter("RedactStatus", typeof(int));

            var milestoneParameter = milestone.HasValue ?
                new ObjectParameter("Milestone", milestone) :
                new ObjectParameter("Milestone", typeof(int));

            var endDateParameter = endDate.HasValue ?
                new ObjectParameter("EndDate", endDate) :
                new ObjectParameter("EndDate", typeof(global::System.DateTime));

            var transferformParameter = transferform.HasValue ?
                new ObjectParameter("Transferform", transferform) :
                new ObjectParameter("Transferform", typeof(bool));

            // The results are Document entities, materialized with the default AppendOnly merge
            // option, so they get tracked and pass through HandleObjectMaterialized.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Document>("GetRedactDocument", startDateParameter, todayParameter, toSkipParameter, delayParameter, redactStatusParameter, milestoneParameter, endDateParameter, transferformParameter);
        }

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        /// <param name="startDate">No Metadata Documentation available.</param>
        /// <param name="today">No Metadata Documentation available.</param>
        /// <param name="toSkip">No Metadata Documentation available.</param>
        /// <param name="delay">No Metadata Documentation available.</param>
        /// <param name="redactStatus">No Metadata Documentation available.</param>
        /// <param name="milestone">No Metadata Documentation available.</param>
        /// <param name="endDate">No Metadata Documentation available.</param>
        /// <param name="transferform">No Metadata Documentation available.</param>
        /// <param name="mergeOption">The MergeOption value that is automatically applied to the object state manager.</param>
        public virtual ObjectResult<Document> GetRedactDocument(Nullable<global::System.DateTime> startDate, Nullable<global::System.DateTime> today, Nullable<long> toSkip, Nullable<int> delay, Nullable<int> redactStatus, Nullable<int> milestone, Nullable<global::System.DateTime> endDate, Nullable<bool> transferform, MergeOption mergeOption)
        {
            var startDateParameter = startDate.HasValue ?
                new ObjectParameter("StartDate", startDate) :
                new ObjectParameter("StartDate", typeof(global::System.DateTime));

            var todayParameter = today.HasValue ?
                new ObjectParameter("Today", today) :
                new ObjectParameter("Today", typeof(global::System.DateTime));

            var toSkipParameter = toSkip.HasValue ?
                new ObjectParameter("ToSkip", toSkip) :
                new ObjectParameter("ToSkip", typeof(long));

            var delayParameter = delay.HasValue ?
                new ObjectParameter("Delay", delay) :
                new ObjectParameter("Delay", typeof(int));

            var redactStatusParameter = redactStatus.HasValue ?
                new ObjectParameter("RedactStatus", redactStatus) :
                new ObjectParameter("RedactStatus", typeof(int));

            var milestoneParameter = milestone.HasValue ?
                new ObjectParameter("Milestone", milestone) :
                new ObjectParameter("Milestone", typeof(int));

            var endDateParameter = endDate.HasValue ?
                new ObjectParameter("EndDate", endDate) :
                new ObjectParameter("EndDate", typeof(global::System.DateTime));

            var transferformParameter = transferform.HasValue ?
                new ObjectParameter("Transferform", transferform) :
                new ObjectParameter("Transferform", typeof(bool));

            // The mergeOption lets callers choose NoTracking or OverwriteChanges for these
            // Document rows.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Document>("GetRedactDocument", mergeOption, startDateParameter, todayParameter, toSkipParameter, delayParameter, redactStatusParameter, milestoneParameter, endDateParameter, transferformParameter);
        }

        /// <summary>
        /// This is a stub for LINQ to Entities. It is mapped to the model function ParseLong and
        /// translated to SQL. The body only runs if it is called directly outside a query, and then
        /// long.Parse throws on null or text that is not a number.
        /// </summary>
        [DbFunction("RecordingDataModel", "ParseLong")]
        public static long ParseLong(string stringvalue)
        {
            return long.Parse(stringvalue);
        }
    }
}
