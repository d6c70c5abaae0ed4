/*
 * Batch document base adding a document type to the inherited id.
 */
namespace Landmark.Application.Services.Redaction.CSIRedaction.Models
{
    internal class BaseBatchDocument:BaseDocument
    {
        public string DocumentType { get; set; }
    }
}
