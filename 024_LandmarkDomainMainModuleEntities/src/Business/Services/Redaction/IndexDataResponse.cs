namespace Landmark.Domain.MainModule.Entities.Business.Services.Redaction
{
    /// <summary>
    /// IndexDataResponse
    /// </summary>
    public class IndexDataResponse
    {

        /// <summary>
        /// Gets or sets the Filename
        /// </summary>
        public string Filename { get; set; }

        /// <summary>
        /// Gets or sets the Result
        /// </summary>
        public bool Result { get; set; }

        /// <summary>
        /// Gets or sets the UpdateIndexData
        /// </summary>
        public bool UpdateIndexData { get; set; }

        /// <summary>
        /// Gets or sets the info for an error
        /// </summary>
        public string ErrorInfo { get; set; }

        /// <summary>
        /// Gets or sets the Execution Time
        /// </summary>
        public long ExecutionTime { get; set; }

        /// <summary>
        /// Gets or sets the Document conected to this IndexInfo
        /// </summary>
        public Document Doc { get; set; }

     
    }
}
