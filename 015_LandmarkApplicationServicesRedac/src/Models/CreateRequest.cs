/*
 * Payload for creating a batch: class name, name, priority, run id and the documents to submit.
 */
using System.Collections.Generic;

namespace Landmark.Application.Services.Redaction.CSIRedaction.Models
{
    internal class CreateRequest
    {
        public string className { get; set; }
        public string name { get; set; }
        /// <summary>
        /// Defaults to 1 when a caller never sets it, as startPage does below.
        /// </summary>
        public int priority { get; set; } = 1;
        public string runId { get; set; }
        public List<RequestDocument> documents { get; set; }
    }

    internal class RequestDocument
    {
        public string name { get; set; }
        public string file { get; set; }
        public string data { get; set; }
        public string docType { get; set; }
        public int startPage { get; set; } = 1;
    }
}
