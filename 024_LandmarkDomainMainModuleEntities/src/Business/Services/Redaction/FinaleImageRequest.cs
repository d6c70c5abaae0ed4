using Landmark.Domain.MainModule.Entities.Business.Imaging;

namespace Landmark.Domain.MainModule.Entities.Business.Services.Redaction
{
    /// <summary>
    /// FinaleImageRequest
    /// </summary>
    public class FinaleImageRequest
    {
        /// <summary>
        /// Status
        /// </summary>
        public RedactRepositoryEnums.FinaleStatus Status { get; set; }

        /// <summary>
        /// RedactKey
        /// </summary>
        public string RedactKey { get; set; }

        /// <summary>
        /// Message
        /// </summary>
        public string Message { get; set; }

    }

}
