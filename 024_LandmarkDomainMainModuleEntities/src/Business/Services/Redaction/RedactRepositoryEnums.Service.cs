namespace Landmark.Domain.MainModule.Entities.Business.Services.Redaction
{
    /// <summary>
    /// Status values the redaction service keeps on documents and redaction rows, and the
    /// setting keys it reads (by name).
    /// </summary>
    public partial class RedactRepositoryEnums
    {
        /// <summary>
        /// A document's redaction state; the service compares states by order, so a later
        /// state is greater than an earlier one.
        /// </summary>
        public enum RedactionStatus
        {
            NotSentToRedact = 0,
            SentToRedactButNotProcessed = 1,
            RedactionProcessComplete = 2,
            ErrorSendingDocument = 3,
            SuppressedFromRedact = 4,
            DoReturn = 5
        }

        /// <summary>
        /// A document's state with the redaction provider's indexing.
        /// </summary>
        public enum IndexStatus
        {
            NeedsIndexing = 1,
            IndexingCompleted = 2,
            ForcedToDoNotIndex = 3,
            Cancelled = 4,
            ReturnedBackToProvider = 5
        }

        public enum InternalRedactRepositoryErrorCode
        {
            None = 0,
            DortedexSubmitError = 1
        }

        /// <summary>
        /// Setting keys, read by name.
        /// </summary>
        public enum LandmarkSettingType
        {
            DocumentImagesFileStructure,
            DortedexFileShare,
            DortedexProcessedShare,
            DortedexTruthDataFileShare,
            RedactThruDate,
            RedactionProviderEndDate,
            RedactionProviderEndpoint,
            RedactionProviderSendDelay,
            RedactionProviderSettings,
            RedactionServiceSendBackTruthData,
            SendTransferFormsToRedaction
        }

        /// <summary>
        /// Global setting keys, read by name.
        /// </summary>
        public enum GlobalRepositorySetting
        {
            RedactionServiceEnabled
        }
    }
}
