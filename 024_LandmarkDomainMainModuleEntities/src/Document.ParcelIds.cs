namespace Landmark.Domain.MainModule.Entities
{
    public partial class Document
    {
        /// <summary>
        /// Parcel ids a redaction provider's index data gives for the document as one text (not a
        /// stored column).
        /// </summary>
        public string ParcelIds { get; set; }
    }
}
