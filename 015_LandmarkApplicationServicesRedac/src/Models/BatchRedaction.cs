/*
 * Describes redaction results as documents holding pages, and pages holding the fields redacted on
 * them, each field placed by a DocumentFieldZone rectangle.
 */
using System.Collections.Generic;
using ConfidenceColor = Landmark.Domain.MainModule.Entities.Business.Services.Redaction.ConfidenceColor;

namespace Landmark.Application.Services.Redaction.CSIRedaction.Models
{
    internal class BatchRedaction
    {
        public List<BatchRedactionDocument> Documents { get; set; }
    }

    internal class BatchRedactionDocument : BaseDocument
    {
        public string FileName { get; set; }
        public DocumentQueue Queue { get; set; }
        public List<RedactionPage> Pages { get; set; }
    }

    internal class RedactionPage
    {
        public int Number { get; set; }
        /// <summary>
        /// The page queue uses the domain ConfidenceColor type through the alias, while the
        /// document queue above uses the local DocumentQueue enum.
        /// </summary>
        public ConfidenceColor Queue { get; set; }
        public bool Redacted { get; set; }
        public string Rule { get; set; }
        public bool Reviewed { get; set; }
        public List<RedactionPageField> Fields { get; set; }
    }

    internal class RedactionPageField
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public string Value { get; set; }
        public DocumentFieldZone Zone { get; set; }
    }

    /// <summary>
    /// Values run 0 to 3 in declaration order, so AIGenerated is the default.
    /// </summary>
    internal enum RedactionFieldStatus
    {
        AIGenerated,
        UserAdded,
        Modified,
        Deleted
    }
}
