namespace Landmark.Domain.MainModule.Entities
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using FENRIZA.Domain.Core.Entities;

    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IRefund
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<long> ReceiptId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> VoidDate { get; set; }
        [DataMember()]
        Nullable<long> VoidByUserId { get; set; }
        [DataMember()]
        string RefundReason { get; set; }
        [DataMember()]
        string CheckName { get; set; }
        [DataMember()]
        string Address1 { get; set; }
        [DataMember()]
        string Address2 { get; set; }
        [DataMember()]
        string City { get; set; }
        [DataMember()]
        string State { get; set; }
        [DataMember()]
        string Zip { get; set; }
        [DataMember()]
        string PhoneNumber { get; set; }
        [DataMember()]
        Nullable<long> CheckNumber { get; set; }
        [DataMember()]
        string BatchNumber { get; set; }
        [DataMember()]
        Nullable<decimal> RefundAmount { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ExportDate { get; set; }
        [DataMember()]
        Nullable<long> ExportByUserId { get; set; }
        [DataMember()]
        Nullable<long> CombineToRefundId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> CheckPrintDate { get; set; }
        [DataMember()]
        Nullable<long> OrderId { get; set; }
        [DataMember()]
        Nullable<bool> Approved { get; set; }
        [DataMember()]
        string CheckNameLine2 { get; set; }
        [DataMember()]
        string CheckNameLine3 { get; set; }
        [DataMember()]
        string CheckNameLine4 { get; set; }
        [DataMember()]
        string CheckNameCareOf { get; set; }
        [DataMember()]
        string Note { get; set; }
        [DataMember()]
        string CheckType { get; set; }
        [DataMember()]
        Nullable<long> CheckRequestId { get; set; }
        [DataMember()]
        Nullable<bool> Denied { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ValidDate { get; set; }
        [DataMember()]
        Nullable<bool> ByPassValidDate { get; set; }
        [DataMember()]
        Nullable<DateTime> ApprovedDate { get; set; }
        [DataMember()]
        Nullable<DateTime> DeniedDate { get; set; }
        [DataMember()]
        Nullable<long> DocumentId { get; set; }
        [DataMember()]
        Nullable<int> DocumentSequence { get; set; }
        [DataMember()]
        Nullable<decimal> Cip1Amount { get; set; }
        [DataMember()]
        Nullable<long> Cip1GlId { get; set; }
        [DataMember()]
        Nullable<decimal> Cip2Amount { get; set; }
        [DataMember()]
        Nullable<long> Cip2GlId { get; set; }
        [DataMember()]
        Nullable<decimal> Cip1InterestAmount { get; set; }
        [DataMember()]
        Nullable<long> Cip1InterestGlId { get; set; }
        [DataMember()]
        Nullable<decimal> Cip2InterestAmount { get; set; }
        [DataMember()]
        Nullable<long> Cip2InterestGlId { get; set; }
        [DataMember()]
        Nullable<decimal> AccruedInterest { get; set; }
        #endregion

        #region Navigation Properties
        [DataMember()]
        Order Order { get; set; }
        [DataMember()]
        TrackableCollection<RefundApproval> RefundApprovals { get; set; }
        #endregion

    }
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IRefundApproval
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<long> RefundId { get; set; }
        [DataMember()]
        string Status { get; set; }
        [DataMember()]
        string Comment { get; set; }
        [DataMember()]
        Nullable<long> RefundApprovalLevelId { get; set; }
        #endregion

        #region Navigation Properties
        [DataMember()]
        Refund Refund { get; set; }
        [DataMember()]
        RefundApprovalLevel RefundApprovalLevel { get; set; }
        #endregion

    }
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IRefundApprovalLevel
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<int> ApprovalRank { get; set; }
        [DataMember()]
        Nullable<decimal> MaxAmount { get; set; }
        [DataMember()]
        string Code { get; set; }
        [DataMember()]
        string Description { get; set; }
        [DataMember()]
        string RightName { get; set; }
        [DataMember()]
        string CheckType { get; set; }
        #endregion

        #region Navigation Properties
        [DataMember()]
        TrackableCollection<RefundApproval> RefundApprovals { get; set; }
        #endregion

    }
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IRight
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        string RightName { get; set; }
        [DataMember()]
        string RightDescription { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        #endregion

        #region Navigation Properties
        [DataMember()]
        TrackableCollection<RoleRight> RoleRights { get; set; }
        #endregion

    }
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IRole
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        string RoleName { get; set; }
        [DataMember()]
        string RoleDescription { get; set; }
        [DataMember()]
        Nullable<bool> Active { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        #endregion

        #region Navigation Properties
        [DataMember()]
        TrackableCollection<RoleRight> RoleRights { get; set; }
        [DataMember()]
        TrackableCollection<UserRole> UserRoles { get; set; }
        #endregion

    }
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IRoleRight
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        long RoleId { get; set; }
        [DataMember()]
        long RightId { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        #endregion

        #region Navigation Properties
        [DataMember()]
        Role Role { get; set; }
        [DataMember()]
        Right Right { get; set; }
        #endregion

    }
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ISchedule
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        bool IncludeData { get; set; }
        [DataMember()]
        bool IncludeImages { get; set; }
        [DataMember()]
        string ExportFileType { get; set; }
        [DataMember()]
        string Pagination { get; set; }
        [DataMember()]
        string ImageType { get; set; }
        [DataMember()]
        string DateRangeType { get; set; }
        [DataMember()]
        bool ExportConfidential { get; set; }
        [DataMember()]
        Nullable<bool> UsePerDayLayout { get; set; }
        [DataMember()]
        Nullable<bool> HistoricalMode { get; set; }
        [DataMember()]
        Nullable<System.DateTime> HistDate { get; set; }
        [DataMember()]
        System.DateTime DateRangeFrom { get; set; }
        [DataMember()]
        System.DateTime DateRangeTo { get; set; }
        [DataMember()]
        int DirectoryFTP { get; set; }
        [DataMember()]
        string DirectoryLoc { get; set; }
        [DataMember()]
        string FTPSite { get; set; }
        [DataMember()]
        string UserName { get; set; }
        [DataMember()]
        string Password { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        [DataMember()]
        Nullable<DateTime> NextRunDate { get; set; }
        [DataMember()]
        Nullable<DateTime> LastRunDate { get; set; }
        [DataMember()]
        string Interval { get; set; }
        [DataMember()]
        string ExceptionMessage { get; set; }
        [DataMember()]
        Nullable<int> BookFrom { get; set; }
        [DataMember()]
        Nullable<int> BookTo { get; set; }
        [DataMember()]
        string BookType { get; set; }
        [DataMember()]
        Nullable<long> CFNFrom { get; set; }
        [DataMember()]
        Nullable<long> CFNTo { get; set; }
        [DataMember()]
        Nullable<int> ExportDocumentType { get; set; }
        [DataMember()]
        Nullable<bool> IncludeTargetPages { get; set; }
        [DataMember()]
        Nullable<bool> Normal { get; set; }
        [DataMember()]
        Nullable<bool> Original { get; set; }
        [DataMember()]
        Nullable<bool> OnlyRedactedImages { get; set; }
        [DataMember()]
        string PageFrom { get; set; }
        [DataMember()]
        string PageTo { get; set; }
        [DataMember()]
        Nullable<bool> BestCopyPossible { get; set; }
        [DataMember()]
        Nullable<long> DocumentGroupId { get; set; }
        [DataMember()]
        Nullable<bool> ContiguousMode { get; set; }
        [DataMember()]
        Nullable<System.DateTime> LastSentVerifyThruDate { get; set; }
        [DataMember()]
        Nullable<bool> TransferForm { get; set; }
        [DataMember()]
        Nullable<long> QueryId { get; set; }
        [DataMember()]
        Nullable<bool> FtpPassive { get; set; }
        [DataMember()]
        Nullable<bool> FtpSecure { get; set; }
        [DataMember()]
        string FtpSSHHostKey { get; set; }
        [DataMember()]
        string FtpCertificate { get; set; }
        [DataMember()]
        string FtpSecureType { get; set; }
        [DataMember()]
        Nullable<int> FtpPort { get; set; }
        [DataMember()]
        Nullable<bool> FtpDisableTransferResume { get; set; }
        [DataMember()]
        Nullable<long> AgentId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> LastSentDate { get; set; }
        [DataMember()]
        Nullable<bool> PickUpMode { get; set; }
        [DataMember()]
        Nullable<bool> ExcludeBackpostDocuments { get; set; }
        [DataMember()]
        Nullable<bool> MarkConfidential { get; set; }
        [DataMember()]
        string ExportFileFormat { get; set; }
        #endregion

        #region Navigation Properties
        [DataMember()]
        TrackableCollection<ScheduleHistory> ScheduleHistories { get; set; }
        [DataMember()]
        DocumentGroup DocumentGroup { get; set; }
        #endregion

    }
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IScheduleHistory
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        long ScheduleId { get; set; }
        [DataMember()]
        string Options { get; set; }
        [DataMember()]
        System.Nullable<System.DateTime> RunDate { get; set; }
        [DataMember()]
        string Result { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        #endregion

        #region Navigation Properties
        [DataMember()]
        Schedule Schedule { get; set; }
        #endregion

    }
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ISearchHistory
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        string SearchType { get; set; }
        [DataMember()]
        long UserId { get; set; }
        [DataMember()]
        string Parameters { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        #endregion

        #region Navigation Properties
        [DataMember()]
        User User { get; set; }
        #endregion

    }
    public interface ISearchResult
    {
        #region Scalar Properties

        long DocumentId { get; set; }

        bool Viewed { get; set; }

        #endregion Scalar Properties

    }
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ISequenceNumber
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        string Code { get; set; }
        [DataMember()]
        Nullable<long> SequenceNumber1 { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        [DataMember()]
        string Prefix { get; set; }
        [DataMember()]
        string Format { get; set; }
        #endregion

        #region Navigation Properties
        [DataMember()]
        TrackableCollection<Book> BooksForBookNumber { get; set; }
        [DataMember()]
        TrackableCollection<Book> BooksForCFN { get; set; }
        [DataMember()]
        TrackableCollection<Book> Books2 { get; set; }
        #endregion

    }
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ISetting
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        string SettingKey { get; set; }
        [DataMember()]
        string SettingValue { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        [DataMember()]
        string Category { get; set; }
        [DataMember()]
        string Description { get; set; }
        #endregion

    }
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ISourceCode
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        string Code { get; set; }
        [DataMember()]
        string Description { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        [DataMember()]
        Nullable<System.DateTime> FilingDate { get; set; }
        [DataMember()]
        string Location { get; set; }
        #endregion

    }
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface IStreet
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        Nullable<int> TaxDistrictCode { get; set; }
        [DataMember()]
        string Street1 { get; set; }
        [DataMember()]
        string Subdivision { get; set; }
        [DataMember()]
        string Map { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        #endregion

    }
    [GeneratedCode("STE-EF", ".NET 4.0")]
    public interface ISubscriptionHistory
    {
        #region Scalar Properties
        [DataMember()]
        long Id { get; set; }
        [DataMember()]
        Nullable<long> MasterUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> PriorPaidToDate { get; set; }
        [DataMember()]
        Nullable<int> PriorSubscriptionBank { get; set; }
        [DataMember()]
        long CreateByUserId { get; set; }
        [DataMember()]
        System.DateTime CreateDate { get; set; }
        [DataMember()]
        Nullable<long> ModifyByUserId { get; set; }
        [DataMember()]
        Nullable<System.DateTime> ModifyDate { get; set; }
        #endregion

    }
}
