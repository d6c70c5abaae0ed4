using System.Linq;

namespace Landmark.Domain.MainModule.Entities
{
    // Page work the client's index and process screens (019 ViewModels/Processes) do on a document's images: the page
    // changes the viewer reports (DocDocumentImageChangedEventArgs, DocDeletePageEventArgs), the kept originals of a
    // page, and the bytes fetched for the pages of one image type. Built on the image helpers of Document.ServiceMembers.
    public partial class Document
    {
        public bool HasOriginalImage(int imageSequence) => HasImage(DocumentImageType.original, imageSequence);
        public bool HasPureOriginalImage(int imageSequence) => HasImage(DocumentImageType.originalpure, imageSequence);
        public bool HasOriginalTransferFormImage(int imageSequence) => HasImage(DocumentImageType.originaltransferform, imageSequence);

        private bool HasImage(DocumentImageType type, int imageSequence)
        {
            return ImagesOfType(type, false).Any(i => i.ImageSequence == imageSequence);
        }

        /// <summary>Keeps originalBytes as the page's original when none was kept for its sequence, then gives the page the annotated bytes.</summary>
        public DocumentImage AddOriginalImageIfNecassry(byte[] originalBytes, byte[] annotatedBytes, int imageSequence, DocumentImageSaveProps props)
        {
            return AddOriginalBytesIfNecassry(DocumentImageType.original, DocumentImageType.normal, originalBytes, annotatedBytes, imageSequence, props);
        }

        public DocumentImage AddOriginalTransferFormImageIfNecassry(byte[] originalBytes, byte[] annotatedBytes, int imageSequence, DocumentImageSaveProps props)
        {
            return AddOriginalBytesIfNecassry(DocumentImageType.originaltransferform, DocumentImageType.transferform, originalBytes, annotatedBytes, imageSequence, props);
        }

        private DocumentImage AddOriginalBytesIfNecassry(DocumentImageType originalType, DocumentImageType pageType, byte[] originalBytes, byte[] newBytes, int imageSequence, DocumentImageSaveProps props)
        {
            var page = ImagesOfType(pageType, false).FirstOrDefault(i => i.ImageSequence == imageSequence);
            if (page == null) return null;
            DocumentImage original = null;
            if (originalBytes != null && !HasImage(originalType, imageSequence))
                original = AddOriginal(originalType, page, originalBytes, props);
            page.SetImageBytes(newBytes, props);
            return original;
        }

        /// <summary>The page at the sequence gets back the bytes of its kept original (loaded by the caller); nothing without one.</summary>
        public void RestoreOriginalImage(int imageSequence, DocumentImageSaveProps props)
        {
            var page = ImagesOfType(DocumentImageType.normal, false).FirstOrDefault(i => i.ImageSequence == imageSequence);
            var original = ImagesOfType(DocumentImageType.original, false).FirstOrDefault(i => i.ImageSequence == imageSequence);
            if (page == null || original?.TempImageBytes == null) return;
            page.SetImageBytes(original.TempImageBytes, props);
        }

        /// <summary>The fetched bytes of the pages of one image type ("normal", "transferform", ...), in page order.</summary>
        public void UpdateDocumentImageBytes(byte[][] pages, string imageType)
        {
            if (pages == null) return;
            var images = DocumentImages.Where(i => i.ImageType.NullSafeTrimToLower() == imageType.NullSafeTrimToLower())
                .OrderBy(i => i.ImageSequence.GetValueOrDefault()).ToList();
            for (int i = 0; i < images.Count && i < pages.Length; i++)
                images[i].TempImageBytes = pages[i];
        }

        /// <summary>
        /// A page changed in the viewer: appended (or added) at the sequence, inserted before it, replaced (keeping the
        /// old bytes as the original when asked), every page replaced by it, or removed.
        /// </summary>
        public void DocumentImageChanged(DocDocumentImageChangedEventArgs args)
        {
            var type = (DocumentImageType)args.ImageType;
            var page = ImagesOfType(type, false).FirstOrDefault(i => i.ImageSequence == args.PageSequence);
            switch (args.Action)
            {
                case DocSelectImageAction.Append:
                    AddPage(type, args);
                    break;
                case DocSelectImageAction.Insert:
                    foreach (var later in ImagesOfType(type, false).Where(i => i.ImageSequence >= args.PageSequence).ToList())
                        later.ImageSequence++;
                    AddPage(type, args);
                    break;
                case DocSelectImageAction.Replace:
                    if (page == null)
                        AddPage(type, args);
                    else if (args.KeepOrigBackup)
                        AddOriginalIfNecassry(type == DocumentImageType.transferform ? DocumentImageType.originaltransferform : DocumentImageType.original, args.ImageBytes, page, args.SaveProps);
                    else
                        page.SetImageBytes(args.ImageBytes, args.SaveProps);
                    break;
                case DocSelectImageAction.ReplaceAll:
                    foreach (var old in ImagesOfType(type, false).ToList())
                        DocumentImages.Remove(old);
                    AddPage(type, args);
                    break;
                case DocSelectImageAction.Remove:
                    if (page != null) RemovePages(type, new[] { page });
                    break;
            }
        }

        private void AddPage(DocumentImageType type, DocDocumentImageChangedEventArgs args)
        {
            CreateDocumentImage(type, args.PageSequence, args.SaveFormat).SetImageBytes(args.ImageBytes, args.SaveProps);
        }

        /// <summary>
        /// Deletes the page at the sequence, or every page of the type with DeleteAll: on a posted order the pages are
        /// only marked deleted (and can be restored), otherwise they are removed and the rest renumbered.
        /// </summary>
        public void DeletePage(DocDeletePageEventArgs args)
        {
            var pages = ImagesOfType(args.ImageType, false).Where(i => args.DeleteAll || i.ImageSequence == args.PageSequence).ToList();
            if (args.OrderIsPosted)
                pages.ForEach(p => p.Deleted = true);
            else
                RemovePages(args.ImageType, pages);
        }

        private void RemovePages(DocumentImageType type, System.Collections.Generic.IEnumerable<DocumentImage> pages)
        {
            foreach (var page in pages.ToList())
                DocumentImages.Remove(page);
            int sequence = 0;
            foreach (var page in ImagesOfType(type, false).ToList())
                page.ImageSequence = ++sequence;
        }
    }
}
