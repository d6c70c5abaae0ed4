using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    // Members the desk client's image viewer reads (written from its callers).
    public partial class Document
    {
        /// <summary>
        /// The right that saving changed (redacted) images of a document needs; the viewer asks for a
        /// "Redact Document" override without it.
        /// </summary>
        public static RightConstants SaveRights => RightConstants.RedactDocument;

        /// <summary>The stored annotations of the normal pages that are not deleted, in page order.</summary>
        public List<string> GetAnnotations()
        {
            return ImagesOfType(DocumentImageType.normal, true).Select(i => i.Annotations).ToList();
        }
    }

    public partial class MarginSetting
    {
        /// <summary>No margin is set.</summary>
        public bool Empty => Top == 0 && Bottom == 0 && Left == 0 && Right == 0;
    }
}
