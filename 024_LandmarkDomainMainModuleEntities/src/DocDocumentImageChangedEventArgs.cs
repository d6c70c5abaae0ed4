/*
 * Carries one page's image change for a document: the action, the new image bytes, save settings
 * and format. It can also hold endorsement restamp rules built from the same document.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class DocDocumentImageChangedEventArgs : EventArgs, IDisposable
    {
        public int PageSequence { get; set; }
        public DocSelectImageAction Action { get; set; }
        public byte[] ImageBytes;
        public DocumentImageSaveProps SaveProps { get; set; }
        public bool OrderPosted { get; set; }
        public int ImageType { get; set; }
        public bool KeepOrigBackup { get; set; }
        public SaveFormat SaveFormat { get; set; }
        public Document Doc { get; set; }

        public EndorsementInfo EndorseInfo;

        /// <summary>
        /// The image type comes first and as a plain int. When the optional arguments are left out,
        /// no original backup is kept and the format is BlackAndWhite.
        /// </summary>
        public DocDocumentImageChangedEventArgs(int imagetype, int pageSequence, DocSelectImageAction action, byte[] img, DocumentImageSaveProps saveProps, bool orderPosted, Document doc, bool keepOrigBackup = false, SaveFormat saveFormat = SaveFormat.BlackAndWhite)
        {
            PageSequence = pageSequence;
            Action = action;
            ImageBytes = img;
            SaveProps = saveProps;
            OrderPosted = orderPosted;
            ImageType = imagetype;
            KeepOrigBackup = keepOrigBackup;
            SaveFormat = saveFormat;
            Doc = doc;
        }

        /// <summary>
        /// A null ends list leaves EndorseInfo untouched; otherwise the rules are built against the
        /// Doc given to the constructor.
        /// </summary>
        public void CreateEndorsementIfo(System.Collections.Generic.List<Endorsement> ends, Book book, DocumentType type)
        {
            if (ends == null) return;
            EndorseInfo = new EndorsementInfo(ends, book, type, Doc);
        }

        public void Dispose()
        {
            // Releases the image byte array and save settings so these args no longer hold them.
            SaveProps = null;
            ImageBytes = null;
            if (EndorseInfo != null) EndorseInfo.Dispose();
        }
    }
}
