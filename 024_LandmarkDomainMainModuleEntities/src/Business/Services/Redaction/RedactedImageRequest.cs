namespace Landmark.Domain.MainModule.Entities.Business.Services.Redaction
{
    /// <summary>
    /// RedactedImageRequest
    /// </summary>
    public class RedactedImageRequest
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
        /// DocID
        /// </summary>
        public long DocID { get; set; }
    }
}
