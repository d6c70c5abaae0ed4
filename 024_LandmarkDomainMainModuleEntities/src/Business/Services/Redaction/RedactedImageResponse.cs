using Landmark.Domain.MainModule.Entities.Business.Imaging;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities.Business.Services.Redaction
{
    /// <summary>
    /// RedactedImageResponse
    /// </summary>
    public class RedactedImageResponse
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
        /// Gets or sets the hasRedactions
        /// </summary>
        public bool HasRedactions { get; set; }

        /// <summary>
        /// Gets or sets whether processing completed with no redaction to do
        /// </summary>
        public bool ProcessCompleteNoWorkToDo { get; set; }

        /// <summary>
        /// Gets or sets the info for an error
        /// </summary>
        public string ErrorInfo { get; set; }

        /// <summary>
        /// Gets or sets the Execution Time
        /// </summary>
        public long ExecutionTime { get; set; }

        /// <summary>
        /// Gets or sets the Colors
        /// </summary>
        public List<ConfidenceColor> Colors { get; set; }

        /// <summary>
        /// Gets or sets the RedactionData
        /// </summary>
        /// <see cref="Landmark.Domain.MainModule.Entities.Business.Imaging.AnnotationStamps"/>
        public Dictionary<int, AnnotationStamps> RedactionData { get; set; }

        /// <summary>
        /// NeedToProcessIndex
        /// </summary>
        public bool NeedToProcessIndex { get; set; }

        /// <summary>
        /// Gets or sets the IndexXml
        /// </summary>
        public string IndexXml { get; set; }

        /// <summary>
        /// IndexObject
        /// </summary>
        public object IndexObject { get; set; }
    }
}
