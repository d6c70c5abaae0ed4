namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.Document_Related
{
    public class QueueDocumentRequest
    {
        public QueueDocumentRequestType RequestType { get; set; }
        public int QueueType { get; set; }
        public long UserID { get; set; }
        public long IndexerUserID { get; set; }
        public string DocumentLocation { get; set; }
        public bool BelmeTroOnly { get; set; }
        public string BookNumber { get; set; }
        public string CFN { get; set; }
        public string Security { get; set; }
        public string ExcludedDocTypes { get; set; }
        public bool SuppressIncompleteRedactFromVerify { get; set; }
        public bool AllowProcessOwnWork { get; set; }
        /// <summary>
        /// Queue types 3 and 4 are back-post queues. Type 3 also counts as index and type 4 as
        /// verify, so the flags overlap.
        /// </summary>
        public bool IsBackPost
        {
            get
            {
                return QueueType == 3 || QueueType == 4;
            }
        }
        public bool IsVerify
        {
            get
            {
                return QueueType == 2 || QueueType == 4;
            }
        }
        public bool IsIndex
        {
            get
            {
                // Types 1 and 3 are index queues, while types 14 to 16 are checked separately as
                // Indexing 1 to 3.
                return QueueType == 1 || QueueType == 3;
            }
        }
        public bool IsRedactionRequest
        {
            get
            {
                return QueueType == 10;
            }
        }
        public bool IsIndexing1Request
        {
            get
            {
                return QueueType == 14;
            }
        }
        public bool IsIndexing2Request
        {
            get
            {
                return QueueType == 15;
            }
        }
        public bool IsIndexing3Request
        {
            get
            {
                return QueueType == 16;
            }
        }
        public bool IsIndexing123Request
        {
            get
            {
                return this.IsIndexing1Request || this.IsIndexing2Request || this.IsIndexing3Request;
            }
        }
        public bool IsOldVerifyRequest
        {
            get
            {
                return QueueType == 17;
            }
        }
        public bool IsOldOrNewVerify
        {
            get
            {
                // This covers the verify types 2 and 4 plus the old verify type 17.
                return QueueType == 2 || QueueType == 4 || QueueType == 17;
            }
        }
    }
}
