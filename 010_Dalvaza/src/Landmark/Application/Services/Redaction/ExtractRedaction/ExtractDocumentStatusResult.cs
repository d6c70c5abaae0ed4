/*
 * Pairs two separate status values for a document, one for indexing and one for redaction.
 */
namespace Landmark.Application.Services.Redaction.ExtractRedaction
{
    public class ExtractDocumentStatusResult
    {
        public ExtractDocumentStatus IndexStatus { get; set; }
        public ExtractDocumentStatus RedactionStatus { get; set; }
    }
}
