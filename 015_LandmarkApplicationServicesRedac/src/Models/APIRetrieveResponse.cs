/*
 * Retrieve result model: the shared batch fields plus extraction readiness and the extraction,
 * redaction and file-package payloads.
 */
namespace Landmark.Application.Services.Redaction.CSIRedaction.Models
{
    internal class APIRetrieveResponse : BaseResponse
    {
        public BatchState ExtractionState { get; set; }
        public BatchExtraction Extraction { get; set; }
        public BatchRedaction Redaction { get; set; }
        public BatchPackage FilePackage { get; set; }
    }
}
