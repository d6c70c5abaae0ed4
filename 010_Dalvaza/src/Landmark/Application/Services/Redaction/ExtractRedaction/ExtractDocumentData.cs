/*
 * Holds a list of document attributes together with error information.
 */
using System.Collections.Generic;

namespace Landmark.Application.Services.Redaction.ExtractRedaction
{
    public class ExtractDocumentData
    {
        public List<ExtractDocumentAttribute> attributes { get; set; }
        public ExtractErrorInfo error { get; set; }
    }
}
