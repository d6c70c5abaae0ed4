/*
 * Carries the details of a page-delete request on a document: which page or all pages, image type,
 * posted state and save settings. It can also hold endorsement restamp rules built from that
 * document.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class DocDeletePageEventArgs : EventArgs, IDisposable
    {
        public int PageSequence { get; set; }
        public bool DeleteAll { get; set; }
        public DocumentImageSaveProps SaveProps { get; set; }
        public bool OrderIsPosted { get; set; }
        public DocumentImageType ImageType { get; set; }
        public Document Doc { get; set; }


        public bool IsCoverPage { get; set; }

        public EndorsementInfo EndorseInfo;

        public DocDeletePageEventArgs(int pageSequence, DocumentImageSaveProps saveProps, DocumentImageType imagetype, bool orderIsPosted, Document doc, bool deleteAll = false, bool coverPage = false)
        {
            PageSequence = pageSequence;
            DeleteAll = deleteAll;
            SaveProps = saveProps;
            OrderIsPosted = orderIsPosted;
            ImageType = imagetype;
            IsCoverPage = coverPage;
            Doc = doc;
        }

        /// <summary>
        /// Needs Doc to be set first, which the constructor does. A null list returns early and
        /// keeps any EndorseInfo already assigned.
        /// </summary>
        public void CreateEndorsementInfo(System.Collections.Generic.List<Endorsement> ends, Book book, DocumentType type)
        {
            if (ends == null) return;
            EndorseInfo = new EndorsementInfo(ends, book, type, Doc);
        }

        /// <summary>
        /// Drops the save settings and empties EndorseInfo's lists when it was created; the
        /// EndorseInfo reference itself is kept.
        /// </summary>
        public void Dispose()
        {
            SaveProps = null;
            if (EndorseInfo != null) EndorseInfo.Dispose();
        }

    }
}
