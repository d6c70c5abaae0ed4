/*
 * Turns endorsement definitions into per-position flags for the first, middle and last page, then
 * answers whether a page stamped at a position needs restamping after a page change. The
 * constructor picks the endorsement for each position and copies its flags into four sorted lists
 * keyed by position. ShouldRestamp reads those lists, and Dispose empties and nulls them, so
 * Dispose must be the last call.
 */
using System;
using System.Collections.Generic;

namespace Landmark.Domain.MainModule.Entities
{
    public class EndorsementInfo : IDisposable
    {

        /// <summary>
        /// Each list maps a stamp position to one flag of the endorsement assigned there. A
        /// position with no matching endorsement has no key, and ShouldRestamp treats that as
        /// false.
        /// </summary>
        private SortedList<EndorsementStampType, bool> EndorseCollSequenceInfo;
        private SortedList<EndorsementStampType, bool> EndorseCollPageSequence;
        private SortedList<EndorsementStampType, bool> EndorseCollPageCount;
        private SortedList<EndorsementStampType, bool> EndorseCollPage;

        public bool CountyUsesBookPage;

        public EndorsementInfo(List<Endorsement> ends, Book book, DocumentType type, Document doc)
        {
            EndorseCollSequenceInfo = new SortedList<EndorsementStampType, bool>();
            EndorseCollPageSequence = new SortedList<EndorsementStampType, bool>();
            EndorseCollPageCount = new SortedList<EndorsementStampType, bool>();
            EndorseCollPage = new SortedList<EndorsementStampType, bool>();

            // With a null list or null book, every list stays empty and CountyUsesBookPage stays
            // false.
            if (ends != null && book != null)
            {
                // The document type's id wins only when it has a value. A null type, or a type id
                // without a value, falls back to the book's id.
                long? idFirstPage = (type?.EndorsementId.HasValue == true) ? type.EndorsementId.Value : book?.EndorsementId;
                long? idMiddlePage = (type?.EndorsementMiddlePageId.HasValue == true) ? type.EndorsementMiddlePageId.Value : book?.EndorsementMiddlePageId;
                long? idLastPage = (type?.EndorsementLastPageId.HasValue == true) ? type.EndorsementLastPageId.Value : book?.EndorsementLastPageId;

                foreach (Endorsement e in ends)
                {
                    // The checks run first, middle, then last, so an endorsement whose id is set
                    // for several positions fills only the first match. Two endorsements with the
                    // same id at one position would make Add throw on the duplicate key.
                    if (idFirstPage == e.Id)
                    {
                        EndorseCollSequenceInfo.Add(EndorsementStampType.FirstPage, e.ContainsSequenceInfo);
                        EndorseCollPageSequence.Add(EndorsementStampType.FirstPage, e.ContainsPageSequence);
                        EndorseCollPageCount.Add(EndorsementStampType.FirstPage, e.ContainsPageCount);
                        EndorseCollPage.Add(EndorsementStampType.FirstPage, e.ContainsPage);
                    }
                    else if (idMiddlePage == e.Id)
                    {
                        EndorseCollSequenceInfo.Add(EndorsementStampType.MiddlePage, e.ContainsSequenceInfo);
                        EndorseCollPageSequence.Add(EndorsementStampType.MiddlePage, e.ContainsPageSequence);
                        EndorseCollPageCount.Add(EndorsementStampType.MiddlePage, e.ContainsPageCount);
                        EndorseCollPage.Add(EndorsementStampType.MiddlePage, e.ContainsPage);
                    }
                    else if (idLastPage == e.Id)
                    {
                        EndorseCollSequenceInfo.Add(EndorsementStampType.LastPage, e.ContainsSequenceInfo);
                        EndorseCollPageSequence.Add(EndorsementStampType.LastPage, e.ContainsPageSequence);
                        EndorseCollPageCount.Add(EndorsementStampType.LastPage, e.ContainsPageCount);
                        EndorseCollPage.Add(EndorsementStampType.LastPage, e.ContainsPage);
                    }
                }

                // A null BookNumberSequenceId compares as not greater than zero, so this gives
                // false.
                CountyUsesBookPage = book?.BookNumberSequenceId > 0;
            }

        }

        /// <summary>
        /// Pages before the changed page use the page-count flag, and later pages use the
        /// sequence-info flag. If that gives false and the page itself changed, the page flag
        /// decides. For example, PageCount false and Page true with both arguments true returns
        /// true.
        /// </summary>
        public bool ShouldRestamp(EndorsementStampType type, bool pageIsBeforeChangedPage, bool PageChanged)
        {
            bool r = false;
            if (pageIsBeforeChangedPage)
            {
                if (EndorseCollPageCount.ContainsKey(type)) r = EndorseCollPageCount[type];
            }
            else
            {
                if (EndorseCollSequenceInfo.ContainsKey(type)) r = EndorseCollSequenceInfo[type];
            }

            if (!r & PageChanged && EndorseCollPage.ContainsKey(type)) r = EndorseCollPage[type];

            return r;
        }

        public void Dispose()
        {
            EndorseCollSequenceInfo.Clear();
            EndorseCollSequenceInfo = null;
            EndorseCollPageSequence.Clear();
            EndorseCollPageSequence = null;
            EndorseCollPageCount.Clear();
            EndorseCollPageCount = null;
            EndorseCollPage.Clear();
            EndorseCollPage = null;
        }
    }
}
