/*
 * Declares processing queue kinds and refund search kinds as plain enums.
 */
namespace Landmark.Wpf.Client.ViewModels.Processes
{
    /// <summary>
    /// Processing queues.
    /// </summary>
    public enum QueueType
    {
        /// <summary>
        /// Numbering starts at 1, so Verify is 2 and OldIndex is 20, while default(QueueType) is 0
        /// and matches no member.
        /// </summary>
        Index = 1,
        Verify,
        BackPostIndex,
        BackPostVerify,
        DocPrep,
        ImageQC,
        BelmeTro,
        electronicRequest,
        paperRequest,
        RedactionRequest,
        FTPSubscription,
        ServiceRequest,
        ServiceRequestPosted,
        IndexingMode1,
        IndexingMode2,
        IndexingMode3,
        OldVerify,
        CashieringIndex,
        CashieringVerify,
        OldIndex,
        /// <summary>
        /// These aliases share 14 to 16 with IndexingMode1 to IndexingMode3, so ToString on those
        /// values may give either name.
        /// </summary>
        Index1 = IndexingMode1,
        Index2 = IndexingMode2,
        Index3 = IndexingMode3,
    }

    /// <summary>
    /// Kinds of refund search.
    /// </summary>
    public enum RefundSearchType
    {
        PendingExport,
        PendingCheck,
        Custom,
    }
}
