/*
 * Reports a document status value with its status text and error information.
 */
namespace Landmark.Application.Services.Redaction.ExtractRedaction
{
    public class ExtractStatusResponse
    {
        public ExtractDocumentStatus documentStatus { get; set; }
        public string statusText { get; set; }
        public ExtractErrorInfo error { get; set; }
    }
}
