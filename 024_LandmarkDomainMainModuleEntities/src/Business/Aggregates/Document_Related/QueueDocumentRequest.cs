/*
 * Carries a queue request's parameters and turns its integer QueueType into flags by comparing it
 * with QueueItemType values cast to int. The flags overlap: a backpostverify request reports
 * IsBackPost, IsVerify and IsOldOrNewVerify all as true. A QueueType that matches none of the
 * compared values leaves every flag false. The flags are computed on each read, so they follow any
 * later change to QueueType.
 */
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
        /// True for either back-post kind, index or verify, so callers combine it with IsIndex or
        /// IsVerify to tell those two apart.
        /// </summary>
        public bool IsBackPost
        {
            get
            {
                return QueueType == (int)QueueItemType.backpostindex || QueueType == (int)QueueItemType.backpostverify;
            }
        }
        public bool IsVerify
        {
            get
            {
                return QueueType == (int)QueueItemType.verify || QueueType == (int)QueueItemType.backpostverify;
            }
        }
        public bool IsIndex
        {
            get
            {
                return QueueType == (int)QueueItemType.index || QueueType == (int)QueueItemType.backpostindex;
            }
        }
        public bool IsRedactionRequest
        {
            get
            {
                return QueueType == (int)QueueItemType.redactionRequest;
            }
        }
        public bool IsIndexing1Request
        {
            get
            {
                return QueueType == (int)QueueItemType.IndexingMode1;
            }
        }
        public bool IsIndexing2Request
        {
            get
            {
                return QueueType == (int)QueueItemType.IndexingMode2;
            }
        }
        public bool IsIndexing3Request
        {
            get
            {
                return QueueType == (int)QueueItemType.IndexingMode3;
            }
        }
        /// <summary>
        /// True if any of the three indexing modes matches; since QueueType holds one value, at
        /// most one of the three is true.
        /// </summary>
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
                return QueueType == (int)QueueItemType.OldVerify;
            }
        }
        /// <summary>
        /// Widens IsVerify by OldVerify: it is true whenever IsVerify or IsOldVerifyRequest is
        /// true.
        /// </summary>
        public bool IsOldOrNewVerify
        {
            get
            {
                return QueueType == (int)QueueItemType.verify || QueueType == (int)QueueItemType.backpostverify || QueueType == (int)QueueItemType.OldVerify;
            }
        }
    }
}
