/*
 * Wraps the list of per-document extraction results in a retrieve response.
 */
using System.Collections.Generic;

namespace Landmark.Application.Services.Redaction.CSIRedaction.Models
{
    internal class BatchExtraction
    {
        public List<BatchDocumentExtraction> Documents { get; set; }
    }
}
