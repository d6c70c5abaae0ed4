namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Values of Document.IndexStatus set by indexing and verification. Indexed (2) is also the
    /// value written directly for documents an e-record marks indexed.
    /// </summary>
    public static class IndexingAndVerificationState
    {
        public const int None = 0;
        public const int Indexed = 2;
        public const int IndexedRejected = 6;
        public const int IndexedAfterReject = 7;
    }

    /// <summary>
    /// Document.IndexStatus of a document taken over as indexed and verified without changes.
    /// </summary>
    public enum DocumentIndexedStatus
    {
        NoChangesMade = 8
    }
}
