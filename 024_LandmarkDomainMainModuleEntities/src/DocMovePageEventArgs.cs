/*
 * Describes moving one page of a document from its current sequence to a new one and derives the
 * direction of the move from those two numbers. It can also hold endorsement restamp rules built
 * from the same document.
 */
using System;

namespace Landmark.Domain.MainModule.Entities
{
    public class DocMovePageEventArgs : EventArgs, IDisposable
    {
        public int CurrentPageSequence { get; set; }
        public int NewPageSequence { get; set; }
        public DocumentImageSaveProps SaveProps { get; set; }
        public bool OrderIsPosted { get; set; }
        public DocumentImageType ImageType { get; set; }
        public Document Doc { get; set; }

        /// <summary>
        /// Always computed from the two sequences, so the setter discards any value. For example,
        /// current 3 to new 5 gives TowardBack, 3 to 1 gives TowardFront, and equal values give
        /// None.
        /// </summary>
        public MoveDirection Direction
        {
            get
            {
                if (NewPageSequence == CurrentPageSequence)
                {
                    return MoveDirection.None;
                }
                else if (NewPageSequence > CurrentPageSequence)
                {
                    return MoveDirection.TowardBack;
                }
                else
                {
                    return MoveDirection.TowardFront;
                }
            }
            set { }
        }
        public EndorsementInfo EndorseInfo;

        public DocMovePageEventArgs(int currentPageSequence, int newPageSequence, DocumentImageSaveProps saveProps, bool orderIsPosted, DocumentImageType imagetype, Document doc)
        {
            CurrentPageSequence = currentPageSequence;
            NewPageSequence = newPageSequence;
            SaveProps = saveProps;
            OrderIsPosted = orderIsPosted;
            ImageType = imagetype;
            Doc = doc;
        }

        /// <summary>
        /// A null ends list returns early without touching EndorseInfo; otherwise the Doc from the
        /// constructor is passed on.
        /// </summary>
        public void CreateEndorsementIfo(System.Collections.Generic.List<Endorsement> ends, Book book, DocumentType type)
        {
            if (ends == null) return;
            EndorseInfo = new EndorsementInfo(ends, book, type, Doc);
        }

        /// <summary>
        /// Nulls the save settings and empties EndorseInfo's lists; EndorseInfo itself stays
        /// assigned.
        /// </summary>
        public void Dispose()
        {
            SaveProps = null;
            if (EndorseInfo != null) EndorseInfo.Dispose();
        }
    }
}
