using System.Collections.Generic;
using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    /// <summary>
    /// The document's pages by kind (normal pages, transfer forms and the originals kept before a
    /// page was changed), leaving out deleted pages, in page order.
    /// </summary>
    public partial class Document
    {
        private List<DocumentImage> Pages(DocumentImageType type)
        {
            return ImagesOfType(type, true).ToList();
        }

        public List<DocumentImage> NormalImages => Pages(DocumentImageType.normal);
        public List<DocumentImage> TransferFormImages => Pages(DocumentImageType.transferform);
        public List<DocumentImage> OriginalImages => Pages(DocumentImageType.original);
        public List<DocumentImage> OriginalTransferFormImages => Pages(DocumentImageType.originaltransferform);
        public List<DocumentImage> OriginalPureImages => Pages(DocumentImageType.originalpure);

        /// <summary>Each normal page's original where one was kept, else the page itself.</summary>
        public List<DocumentImage> OriginalImageSet => PagesWithOriginals(OriginalImages);

        /// <summary>Each normal page's untouched original where one was kept, else the page itself.</summary>
        public List<DocumentImage> OriginalPureImageSet => PagesWithOriginals(OriginalPureImages);

        private List<DocumentImage> PagesWithOriginals(List<DocumentImage> originals)
        {
            return NormalImages
                .Select(page => originals.FirstOrDefault(o => o.ImageSequence == page.ImageSequence) ?? page)
                .ToList();
        }

        /// <summary>How the pages are stored; the first page tells.</summary>
        public SaveFormat ImagesSaveFormat
        {
            get { return (SaveFormat)(DocumentImages.Select(i => i.SaveFormat).FirstOrDefault(f => f.HasValue) ?? 0); }
        }

        public bool IsRedacted
        {
            get { return DocumentImages.Any(i => i.Redacted.GetValueOrDefault()); }
        }

        /// <summary>The document's type takes a transfer form.</summary>
        public bool AllowTransferForm
        {
            get { return DocType != null && DocType.AllowTransferForm.GetValueOrDefault(); }
        }
    }
}
