namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// Set when the back-post index queue deletes all of a document's images, so the batch
    /// repository removes them with the document.
    /// </summary>
    public partial class Document
    {
        public bool DeleteAllImagesCalledFromBPIndexQueue { get; set; }

        /// <summary>
        /// The document's amount, which the deferred-billing order search requires to be above zero.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public System.Nullable<decimal> Amount { get; set; }
    }
}
