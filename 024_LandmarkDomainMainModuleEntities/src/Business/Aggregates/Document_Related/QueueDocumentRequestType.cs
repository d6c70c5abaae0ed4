namespace Landmark.Domain.MainModule.Entities.Business.Aggregates.Document_Related
{
    /// <summary>
    ///  indicates how we should search for and queue up a document
    /// </summary>
    public enum QueueDocumentRequestType
    {
        /// <summary>
        /// Queues up to the Document Index/Verify Queue.  Special docs do not get searched for but these types are reset:  Search, FTP Subscription, Service Request, Service Request Posted, Abstract
        /// </summary>
        Default,

        /// <summary>
        /// Queues up to regular document queues based on the document Indexing Queue
        /// </summary>
        IndexUser,

        /// <summary>
        /// Queues up on CFNS only queue
        /// </summary>
        CFN
    }
}
