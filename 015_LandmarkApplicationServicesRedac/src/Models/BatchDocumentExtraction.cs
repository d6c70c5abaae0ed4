/*
 * Extracted document model: file name, overall and split confidence, and the field and table data
 * taken from it.
 */
namespace Landmark.Application.Services.Redaction.CSIRedaction.Models
{
    internal class BatchDocumentExtraction : BaseBatchDocument
    {
        public string FileName { get; set; }
        public decimal Confidence { get; set; }
        public decimal SplitConfidence { get; set; }

        public DocumentData Data { get; set; }

        
    }
}
