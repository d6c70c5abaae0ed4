using System.Collections.Generic;

namespace Landmark.Application.Services.Redaction.ExtractRedaction
{
    /// <summary>
    /// One named value of a document's data at the outside service; a legal description carries
    /// its fields as child attributes. Lowercase names mirror the service's JSON.
    /// </summary>
    public class ExtractDocumentAttribute
    {
        public string name { get; set; }
        public string value { get; set; }
        public List<ExtractDocumentAttribute> childAttributes { get; set; }
    }
}
