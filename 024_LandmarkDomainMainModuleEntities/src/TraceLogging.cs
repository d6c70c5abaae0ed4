/*
 * Formats order, document, image and name details into trace lines and sends each line through
 * Logging.TraceLogging.LogInfo in the infrastructure utility. LogNamesInfo writes a document
 * header and then, between start and end markers, lists direct and reverse names of the order's
 * category-0 documents, or of the single document when no order is given. LogIndexNames does the
 * same for an IndexField, and the optional-argument LogInfo overload builds one header line from
 * whichever order, document and image it receives.
 */
using System;
using System.Linq;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Infrastructure.CrossCutting.Utility;

namespace Landmark.Domain.MainModule.Entities
{
    public static class TraceLogging
    {
        private static bool _loggingOn;
        private static bool _settingLoaded;
        private static string _prefix = "";
        private static string _path;

        /// <summary>
        /// Does nothing for a null order; otherwise calls the three-argument overload per document,
        /// and since that overload lists all the order's names whenever an order is passed, three
        /// documents give three headers, each followed by the full name block.
        /// </summary>
        public static void LogNamesInfo(string info, Order order)
        {
            if (order == null)
                return;
            foreach (Document doc in order.Documents)
            {
                LogNamesInfo(info, order, doc);
            }
        }

        /// <summary>
        /// docSeq is never assigned here, so the header always prints an empty Seq=. An order takes
        /// precedence for the status text; without one, only the document's OrderId is shown.
        /// </summary>
        public static void LogNamesInfo(string info, Order order, Document doc)
        {
            string status = "";
            string docId = "";
            string docSeq = "";
            string clerkFileNumber = "";
            string bookNumber = "";
            string pageNumber = "";
            if (order != null)
            {
                status = order.Id + " " + order.Status;
            } else if (doc != null)
            {
                status = doc.OrderId.ToString();
            }

            if (doc != null)
            {
                docId = doc.Id.ToString();
                clerkFileNumber = doc.ClerkFileNumber.NullSafeTrim();
                bookNumber = doc.BookNumber.NullSafeTrim();
                pageNumber = doc.PageNumber.NullSafeTrim();
            }

            // Example: info "Saved", order 42 and document 7 give "Saved - Order #:42 <status> Doc
            // Id=7 Seq= CFN=... book=... page=...", with the info text first because it is
            // argument 6.
            LogInfo(string.Format("{6} - Order #:{0} Doc Id={1} Seq={2} CFN={3} book={4} page={5}", 
                status, docId, docSeq, clerkFileNumber, bookNumber, pageNumber, info));

            LogInfo(">Start Name Info");
            if (order != null && order.Documents != null)
            {
                // Only documents with a null or 0 Category are listed, ordered by DocumentSequence
                // with null as 0, but the "of N" total counts every document, so a line may read 2
                // of 5 when only 3 qualify.
                foreach (Document item in order.Documents.Where(t => (t.Category ?? 0) == 0).OrderBy(t => t.DocumentSequence ?? 0))
                {
                    LogInfo("   -->Doc # " + (item.DocumentSequence ?? 0) + " of " + order.Documents.Count);
                    LogNames(item, 0);
                    LogNames(item, 1);
                }
            } else if (doc != null)
            {
                LogInfo("   -->Doc");
                LogNames(doc, 0);
                LogNames(doc, 1);
            }
            LogInfo(">End Name Info");
        }

        public static void LogNames(Document doc, int nameType)
        {
            if (doc == null || doc.DocumentNames == null)
                return;

            // Log name information
            if (nameType == (int)NameTypes.DIRECT)
            {
                LogInfo("   ---->Direct Names");
            } else
            {
                LogInfo("   ---->Reverse Names");
            }

            // Names with a null NameType count as type 0; the total in each line is recomputed by
            // re-filtering the list for every name printed.
            foreach (DocumentName name in doc.DocumentNames.Where(t => (t.NameType ?? 0) == nameType).OrderBy(t => t.NameSequence ?? 0))
            {
                LogInfo("   ------> Name # " + (name.NameSequence ?? 0) + " of " + doc.DocumentNames.Where(t => (t.NameType ?? 0) == nameType).Count()
                    + "  FullName=" + name.FullName + " Id=" + name.Id);
            }
        }

        public static void LogIndexNames(IndexField doc, int nameType)
        {
            if (doc == null 
                || (doc.DirectNames == null && nameType == (int)NameTypes.DIRECT) 
                || (doc.ReverseNames == null && nameType == (int)NameTypes.REVERSE))
                return;

            // Log name information
            if (nameType == (int)NameTypes.DIRECT)
            {
                LogInfo("   ---->Direct Names");
                foreach (IndexNameField name in doc.DirectNames.OrderBy(t => t.NameSequence))
                {
                    LogInfo("   ------> Name # " + name.NameSequence + " of " + doc.DirectNames.Count()
                        + "  FullName=" + name.FullName + " Id=" + name.Id + " NewlyCreated=" + name.NewlyCreated);
                }
            }
            else
            {
                LogInfo("   ---->Reverse Names");
                foreach (IndexNameField name in doc.ReverseNames.OrderBy(t => t.NameSequence))
                {
                    LogInfo("   ------> Name # " + name.NameSequence + " of " + doc.ReverseNames.Count()
                        + "  FullName=" + name.FullName + " Id=" + name.Id + " NewlyCreated=" + name.NewlyCreated);
                }
            }
        }

        /// <summary>
        /// Every parameter after info is optional, so a call with only info prints all fields
        /// empty. Status prefers the order, the document id prefers doc over docimg.DocumentId, and
        /// a given image overwrites the document's CFN, book and page.
        /// </summary>
        public static void LogInfo(string info, Order order = null, Document doc = null, DocumentImage docimg = null)
        {
            string status = "";
            string docId = "";
            string imgSeq = "";
            string docSeq = "";
            string clerkFileNumber = "";
            string bookNumber = "";
            string pageNumber = "";
            string type = "";
            string path = "";
            string imgBytes = "";

            if (order != null)
            {
                status = order.Id + " " + order.Status;
            } else if (doc != null)
            {
                status = doc.OrderId.ToString();
            }

            if (doc != null)
            {
                docId = doc.Id.ToString();
                clerkFileNumber = doc.ClerkFileNumber.NullSafeTrim();
                bookNumber = doc.BookNumber.NullSafeTrim();
                pageNumber = doc.PageNumber.NullSafeTrim();
                docSeq = (doc.DocumentSequence ?? 0).ToString();
            }
            else if (docimg != null)
            {
                docId = docimg.DocumentId.ToString();
            }

            if (docimg != null)
            {
                imgSeq = (docimg.ImageSequence ?? 0).ToString();
                clerkFileNumber = docimg.ClerkFileNumber.NullSafeTrim();
                bookNumber = docimg.BookNumber.NullSafeTrim();
                pageNumber = docimg.PageNumber.NullSafeTrim();
                type = docimg.ImageType.NullSafeTrim();
                path = docimg.ImageShare + docimg.ImagePath;
                if (docimg.TempImageBytes != null)
                   imgBytes = docimg.TempImageBytes.Length.ToString();
            }

            LogInfo(string.Format("{7} - Order #:{0} Doc Id={1} DocSeq={10} Seq={2} CFN={3} book={4} page={5} imgtype={6} path={8} bytes={9}",
                status, docId, imgSeq, clerkFileNumber, bookNumber, pageNumber, type, info, path, imgBytes, docSeq));
        }

        /// <summary>
        /// A call with a single string binds here rather than to the optional-argument overload,
        /// because C# prefers the candidate that needs no omitted optional parameters; every other
        /// method in this class ends here.
        /// </summary>
        public static void LogInfo(string message)
        {
            Landmark.Infrastructure.CrossCutting.Utility.Logging.TraceLogging.LogInfo(message);
        }
    }   
}
