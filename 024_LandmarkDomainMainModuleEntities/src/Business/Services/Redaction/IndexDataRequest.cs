namespace Landmark.Domain.MainModule.Entities.Business.Services.Redaction
{
    /// <summary>
    /// IndexDataRequest
    /// </summary>
    public class IndexDataRequest
    {
        /// <summary>
        /// Gets or sets the RedactKey
        /// </summary>
        public string RedactKey { get; set; }

        /// <summary>
        /// Gets or sets the Filename
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// Gets or sets the FileShare
        /// Where the original image is stored on disk
        /// </summary>
        public string Fileshare { get; set; }

        /// <summary>
        /// Gets or sets the Process Filespath
        /// Where the redacted image is stored on disk
        /// </summary>
        public string Fileprocess { get; set; }

        /// <summary>
        /// Gets or sets the IndexXML
        /// </summary>
        public string IndexXML { get; set; }

        /// <summary>
        /// Kept as a string, unlike the numeric DocID on RedactedImageRequest, so callers convert
        /// it when moving an id between the two requests.
        /// </summary>
        public string DocumentId { get; set; }
      
        /// <summary>
        /// IndexObject
        /// </summary>
        public object IndexObject { get; set; }

        /// <summary>
        /// VerifiedByUserFullName
        /// </summary>
        public string VerifiedByUserFullName { get; set; }


    }
}
