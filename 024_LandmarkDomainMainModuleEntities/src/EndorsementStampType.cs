namespace Landmark.Domain.MainModule.Entities
{
    public enum EndorsementStampType
    {

        FirstPage,

        MiddlePage,

        LastPage,

        Label,

        Check,

        Confidential,

        Expunged,
        
        Sealed,
        
        Void,
        
        Deleted,
        
        HideFromWeb,
        
        NotRedacted,
        
        /// <summary>
        /// Null is pinned to 11, the same value as NotRedacted: both stand for a page without a
        /// security stamp. TransferFormLabel is pinned to 12, so new members must follow it.
        /// </summary>
        Null = 11,

        TransferFormLabel = 12,
        // names the application services use
        ReceiptPageStamp,
        FooterStamp,
        CheckWatermark,
        WarrantyDeed,
        LockedBehind,
        DeedOfTrust,
        DeedOfRelease,
        CollectedFeeOtherThanPayment,
        Appointment,
        WebHidden = HideFromWeb,
        TransferLabel = TransferFormLabel,
        Original = FirstPage,
        DeletedOnSite = Deleted,
        First = FirstPage,
        Second = MiddlePage,
        Last = LastPage,
        // names the desk client's search screens use
        Middle = MiddlePage,
    }
}
