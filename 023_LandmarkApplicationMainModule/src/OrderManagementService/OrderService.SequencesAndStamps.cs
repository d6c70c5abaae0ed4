/*
 * Assigns sequence numbers to an order's documents when it is posted, and burns endorsement stamps
 * into their page images or takes them back out. Sequence assignment walks the documents in
 * DocumentSequence order, holding the sequence repository's unit of work paused until one commit
 * at the end. Child documents then copy record data from their parent. Stamping picks a stamp per
 * image through GetClerkStamp and builds its settings, then passes the image bytes to one stamping
 * engine, chosen once from configuration and kept in _stamper. Restamping removes an existing
 * stamp before applying the new one, and it runs only for posted orders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Drawing;
using System.Linq;
using System.Linq.Expressions;
using System.ServiceModel;
using Landmark.Domain.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using Landmark.Infrastructure.CrossCutting.Annotate;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        public Order PostOrder(Order order)
        {
            // Uses the order's own Location as the posting location.
            return PostOrder(order, location: order.Location);
        }

        /// <summary>
        /// Gives each recordable document its sequence data, one at a time in DocumentSequence
        /// order. Each call to AssignDocSequenceNumber receives the 1-based document count and the
        /// RecordDate of the previous recordable document.
        /// </summary>
        private void AssignSequenceNumbers( Order order, bool assignCFNSAfterPost, string location, bool preAssignCFNs)
        {
            TraceLogging.LogInfo("AssignSequenceNumbers", order);

            var doccount = 0;
            DateTime? lastRecordDate   = null;
            // The previous pause flag is saved so the finally block can restore it; the
            // per-document changes are then committed together there.
            bool oldpauseuow = _globalSequencNumberRepository.PauseUOW;
            _globalSequencNumberRepository.PauseUOW = true;
            try
            {

                // Documents without a DocumentSequence sort as 0, so they come first.
                foreach (var doc in order.Documents.OrderBy(t => t.DocumentSequence.GetValueOrDefault()))
                {
                    doccount++;
                    TraceLogging.LogInfo($"AssignSequenceNumbers Doc # {doccount} of {order.Documents.Count()}");

                    if (doc.DocType == null)
                    {
                        // Fills DocType from the cached DocumentTypes when it was not loaded,
                        // because IsRecordableDoc and the marriage rule below read it. It stays
                        // null if no type has a matching Id.
                        doc.DocType = DocumentTypes.FirstOrDefault(t => t.Id == doc.DocumentTypeId);
                    }

                    if (doc.IsRecordableDoc())
                    {
                        // For marriage orders, unless the caller asks for assignment after post,
                        // only documents whose type sets MarriageAssignCfnAtPost get numbers here.
                        // Skipped documents do not update lastRecordDate.
                        if (order.TransactionType == (int)OrderTransactionType.Marriage && !assignCFNSAfterPost)
                            if (!doc.DocType.MarriageAssignCfnAtPost.GetValueOrDefault())
                                continue;

                        AssignDocSequenceNumber(doc, order, location, preAssignCFNs, doccount, lastRecordDate);
                        // Carries this document's record date forward to the next recordable
                        // document.
                        lastRecordDate = doc.RecordDate;
                    }
                }


            }
            finally
            {
                // Runs even when assignment throws, so the repository is never left paused, and
                // whatever was assigned before the failure is still committed.
                _globalSequencNumberRepository.PauseUOW = oldpauseuow;
                _globalSequencNumberRepository.UnitOfWork.CommitAndRefreshChanges();
            }

            // Only orders in these process queues get their duration location set; any other queue
            // skips that step.
            switch (order.Process.Process)
            {
                case ProcessQueue.Adjudicate:
                case ProcessQueue.Model:
                case ProcessQueue.MainStream:
                case ProcessQueue.ModelAndPrint:
                case ProcessQueue.ManuallyApproved:

                    SetOrderDurationLocation(order, location);
                    break;
            }
            
            // Runs last, because child documents copy their parent's clerk file number and record
            // date, which must already be assigned.
            UpdateChildDocSequenceNumbers(order);

        }


        /// <summary>
        /// Nudges a time so its millisecond value ends in 0, 3 or 7, the steps SQL Server's
        /// datetime type stores. This keeps the value from being rounded when it is saved. For
        /// example, 121 ms ends in '1', gets 2 added and becomes 123 ms; 125 ms gets 2 added and
        /// becomes 127 ms.
        /// </summary>
        private DateTime GetGoodSQLMilliSecondDate(DateTime dt)
        {
            //Use the following adjutments to avoid SQL datetime rounding errors

            string recordD = (dt.Millisecond).ToString().Right(1);
            if (recordD != null)
            {
                // If the last-digit string is not exactly one character, the space character is
                // switched on instead, no case matches, and the date is returned unchanged.
                switch (recordD.Length == 1 ? recordD[0] : 32)
                {
                    case '0':
                        return dt;
                    case '1':
                        return dt.AddMilliseconds(2);
                    case '2':
                        return dt.AddMilliseconds(1);
                    case '3':
                        return dt;
                    case '4':
                        return dt.AddMilliseconds(3);
                    case '5':
                        return dt.AddMilliseconds(2);
                    case '6':
                        return dt.AddMilliseconds(1);
                    case '7':
                        return dt;
                    case '8':
                        return dt.AddMilliseconds(2);
                    case '9':
                        return dt.AddMilliseconds(1);
                }
            }

            return dt;


        }

        /// <summary>
        /// Copies record date, user, book, page, status and book type from each child document's
        /// parent. The child gets the parent's clerk file number with a letter added for its
        /// position.
        /// </summary>
        private void UpdateChildDocSequenceNumbers(Order order)
        {
            TraceLogging.LogInfo("UpdateChildDocSequenceNumbers", order);

            foreach (var doc in order.Documents.OrderBy(t => t.DocumentSequence.GetValueOrDefault()))
            {
                if (!doc.IsChildDoc) continue;

                Document parentdoc = GetParentDoc(doc, order);

                doc.RecordDate = parentdoc.RecordDate;
                doc.RecordByUserId = parentdoc.RecordByUserId;
                // A position from ChildDocPosition plus 64 gives an uppercase ASCII letter: the
                // first child gets 'A' and the second gets 'B'. So if the parent's file number
                // were 500, the children would become 500A and 500B.
                doc.ClerkFileNumber = parentdoc.ClerkFileNumber + ((char)(ChildDocPosition(order, parentdoc, doc) + 64)).ToString();
                doc.BookType = parentdoc.BookType;
                doc.Status = parentdoc.Status;
                doc.BookNumber = parentdoc.BookNumber;
                doc.PageNumber = parentdoc.PageNumber;
                doc.BroadCastBookPageChange();
            }
        }

        /// <summary>
        /// Counts the documents that share this parent, in DocumentSequence order, up to and
        /// including the child. The result is the child's 1-based position. If the child is not
        /// found, it returns the total number of children.
        /// </summary>
        public int ChildDocPosition(Order order, Document parent, Document child)
        {
            var pos = 0;
            foreach (Document doc in order.Documents.OrderBy(t => t.DocumentSequence.GetValueOrDefault()))
            {
                if (doc.ParentDocId.GetValueOrDefault(0) == parent.Id)
                {
                    pos++;
                    if (doc.Id == child.Id) break;
                }
            }

            return pos;

        }

        /// <summary>
        /// Finds the parent by matching Id against the child's ParentDocId and returns null when
        /// none matches. A null ParentDocId is treated as 0.
        /// </summary>
        private Document GetParentDoc(Document child, Order order)
        {
            foreach (Document doc in order.Documents)
            {
                if (doc.Id == child.ParentDocId.GetValueOrDefault(0))
                {
                    return doc;
                }
            }

            return null;


        }


        public List<Override> GetOverridesForOrderId(long orderId)
        {
            // Keeps only overrides that have an OrderId equal to the given id. A null result from
            // the repository is passed through as null rather than as an empty list.
            var overrides = _overrideRepository.GetFilteredElements(t => t.OrderId.HasValue && t.OrderId.Value == orderId);
            return overrides == null ? null : overrides.ToList();
        }

        #region Endorsements
        /// <summary>
        /// Stamps every image of each recordable document, whatever its current endorsed or restamp
        /// flags, because StampDocumentImage is called without an image sequence.
        /// </summary>
        public Order StampAllDocumentImages(Order order)
        {
            foreach (Document doc in order.Documents)
            {
                if (doc.IsARecordableDoc)
                    StampDocumentImage(order, doc);
            }
            return order;
        }

        public Order StampAndSaveDocumentImagesAsNecessary(Order order)
        {
            StampDocumentImagesAsNecessary(order);

            // Pausing the unit of work lets SaveDocumentImages stage all image changes, which are
            // then saved in the single commit that follows.
            _orderRepository.PauseUOW = true;
            SaveDocumentImages(order);
            _orderRepository.PauseUOW = false;
            _orderRepository.UnitOfWork.CommitAndRefreshChanges();

            return order;
        }

        /// <summary>
        /// Restamps every non-deleted image of one document. Unlike StampDocumentImagesAsNecessary,
        /// it does not check the ReStampImage flag. The order is loaded when the document is not
        /// attached to one, and nothing changes unless that order exists and is posted.
        /// </summary>
        public Document RestampDocument(Document doc)
        {
            Order order = doc.Order ?? GetOrder(doc.OrderId, false);
            if (order == null) return doc;
            if (!order.IsPosted())
                return doc;

            if (doc.IsARecordableDoc)
            {
                // First requires a document type with this id to exist in DocumentTypes.
                doc.DocType = DocumentTypes.First(t => t.Id == doc.DocumentTypeId);

                // ToList takes a snapshot, so the image collection can change during stamping
                // without breaking the loop.
                foreach (DocumentImage docimg in doc.DocumentImages.ToList())
                {
                    if (!docimg.Deleted.GetValueOrDefault())
                    {
                        if (docimg.Endorsed.GetValueOrDefault())
                        {
                            var seq = docimg.ImageSequence.GetValueOrDefault();
                            // An endorsed image has its old stamp removed first, so the new stamp
                            // is not laid over it.
                            RemoveStamp(order, doc, seq);
                        }
                        StampDocumentImage(order, doc, docimg.ImageSequence.GetValueOrDefault());
                        docimg.ReStampImage = false;
                    }
                }

            }

            return doc;
        }



        /// <summary>
        /// Stamps only the images that need it: those flagged ReStampImage, and those never
        /// endorsed. Null or unposted orders are returned untouched. The run's duration and page
        /// totals are written to the trace log.
        /// </summary>
        public Order StampDocumentImagesAsNecessary(Order order)
        {
            if (order == null)
                return order;
            if (!order.IsPosted())
                return order;

            TraceLogging.LogInfo("StampDocumentImagesAsNecessary: START", order);
            var dateB = DateTime.Now;

            for (var cntDoc = 0; cntDoc < order.Documents.Count; cntDoc++)
            {
                var doc = order.Documents[cntDoc];
                // A positive DocToStampId limits this pass to that single document.
                if (order.DocToStampId > 0 && (doc.Id != order.DocToStampId))
                    continue;
                if (doc.IsARecordableDoc)
                {
                    foreach (DocumentImage docimg in doc.DocumentImages.ToList())
                    {
                        if (!docimg.Deleted.GetValueOrDefault())
                        {
                            // Stamp any document image that has not been stamped yet or the image has been replaced or has teh stamp removed
                            if (docimg.ReStampImage)
                            {
                                if (docimg.Endorsed.GetValueOrDefault())
                                {
                                    var seq = docimg.ImageSequence.GetValueOrDefault();
                                    RemoveStamp(order, doc, seq);
                                }
                                StampDocumentImage(order, doc, docimg.ImageSequence.GetValueOrDefault());
                                docimg.ReStampImage = false;
                            }
                            else if (!docimg.Endorsed.HasValue || docimg.Endorsed.GetValueOrDefault() == false)
                            {
                                // A null Endorsed value counts as not yet stamped.
                                StampDocumentImage(order, doc, docimg.ImageSequence.GetValueOrDefault());
                            }
                        }
                    }
                }
            }

            var dateE = DateTime.Now;
            var ts = dateE.Subtract(dateB);
            long pagecount = 0;
            // Counts every image, including deleted ones and those in non-recordable documents,
            // for the log line only.
            foreach (Document doc in order.Documents)
            {
                pagecount = pagecount + doc.DocumentImages.Count();
            }

            string stimeused = string.Format("{1} Miliseconds  ({0} Seconds)  Document Count={2}  Pages Count={3}", ts.TotalSeconds,
                ts.TotalMilliseconds, order.Documents.Count, pagecount);

            TraceLogging.LogInfo("StampDocumentImagesAsNecessary: END");
            TraceLogging.LogInfo("  StampDocumentImagesAsNecessary Time: " + stimeused);
            TraceLogging.LogInfo("");
            TraceLogging.LogInfo("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~");
            TraceLogging.LogInfo("");
            return order;

        }

        /// <summary>
        /// Stamps all images of the document when imageSequence is -1, otherwise only the image
        /// with that sequence. Documents that are not recordable, have no file number or book/page,
        /// are child documents, or were saved on or before the NoStampBeforeDate preference are
        /// skipped.
        /// </summary>
        public Document StampDocumentImage(Order order, Document doc, int imageSequence = -1)
        {
            if (!doc.IsARecordableDoc)
                return doc;

            if (!doc.HasCFNOrBookPage())
                return doc;
 
            if ( doc.IsChildDoc)
                return  doc;

            var noStampBeforeDate = Setting.GetPreference<DateTime>("NoStampBeforeDate");  // dont stamp if document was created before the specified date
            // New documents (Id 0 or less) are stamped whatever their CreateDate.
            if ( doc.Id > 0 && doc.CreateDate <= noStampBeforeDate)
                return  doc;

            // The total is the number of normal images, while imgcnt below counts all images
            // except historically stamped ones. Together they feed the "Image # of" progress
            // message and the stamp type choice.
            int totalimgcnt = doc.NormalImages.Count;

            int imgcnt = 0;
            bool stampaction = imageSequence == -1;
            foreach (DocumentImage docimg in doc.DocumentImages.OrderBy(t => t.ImageSequence))
            {
                if (docimg.ImageType == DocumentImageType.HistoricallyStampedFile.ToString())
                    continue;

                imgcnt++;
                // A single-image request also needs IsRecordableDoc(), which is a separate check
                // from the IsARecordableDoc property tested above.
                stampaction = imageSequence == -1 || (imageSequence == docimg.ImageSequence && doc.IsRecordableDoc());

                if (stampaction)
                {
                    // An already endorsed image is stamped again only when AllowAddStamp permits
                    // it.
                    if (docimg.Endorsed.GetValueOrDefault() && !docimg.AllowAddStamp)
                    {
                        stampaction = false;
                    }
                }

                if (stampaction)
                {
                    PerformStampOnDocumentImage(order, doc, totalimgcnt, imgcnt, docimg);
                }
            }

            return doc;

        }

        /// <summary>
        /// Builds the stamp for one image, applies it through the stamper and stores the result on
        /// the image. With no order, the image is saved as if the order were posted. Nothing
        /// happens when GetClerkStamp finds no stamp.
        /// </summary>
        private void PerformStampOnDocumentImage(Order order, Document doc, int total, int cnt, DocumentImage docimg)
        {
            if (order != null)
            {
                string sMessage = "Stamp Doc # " + doc.DocumentSequence.GetValueOrDefault() +
                                  " of " + order.Documents.Count +
                                  " Image # " + cnt +
                                  " of " + total;
                order.RaiseMessage(sMessage);
                TraceLogging.LogInfo(sMessage);
            }

            // Document Image save properties
            var stampType = Document.GetStampType(total, docimg.ImageSequence.GetValueOrDefault());
            DocumentImageSaveProps props = new DocumentImageSaveProps(Setting.Prefs);
            if (order == null)
            {
                props.OrderPosted = true;
            }
            else
            {
                props.OrderPosted = order.IsPosted();

            }

            EndorsementStamp endorsementStamp = GetClerkStamp(order, doc, docimg, stampType, null, null, true);
            if (endorsementStamp == null) return;

            // Floating Stamps
            bool floatingStamp = false;
            AnnotationStamp stamp = null;
            // For a floating stamp, the image is marked endorsed and its restamp flag is cleared
            // here, before stamping is attempted.
            if (endorsementStamp.PageSideToApplyAnnotation == "FLOATING")
            {
                docimg.Endorsed = true;
                docimg.ModifyDate = DateTime.Now;
                docimg.ReStampImage = false;

                string annots = docimg.Annotations.NullSafeTrim();
                // An Original image takes its annotations from the normal image with the same
                // sequence. That is where the floating stamp position is kept.
                if (docimg.ImageType == DocumentImageType.Original.ToString())
                    annots = doc.NormalImages.FirstOrDefault(t => t.ImageSequence.GetValueOrDefault() == docimg.ImageSequence.GetValueOrDefault())
                        .Annotations.NullSafeTrim();

                if (!annots.IsEmpty())
                {
                    // The first annotation of type "floatingstamp" (matched case-insensitively)
                    // supplies the stamp's position, size and orientation.
                    stamp = AnnotationStamps.LoadXML(annots).Items.FirstOrDefault(t => t.Type.NullSafeTrimToLower() == "floatingstamp");
                }


                floatingStamp = true;
            }

            byte[] stampedimage = null;
            int stampSpace = Setting.GetPreference<int>("RbelmeTroExtraSpace");
            byte[] img = GetImage(docimg);
            // Corrected re-recordings get RbelmeTroExtraSpace added to the top of the image, but
            // only when that value is above zero. The stamp is then applied to the padded image.
            if (doc.RbelmeTroCorrectedStatus == DocumentRbelmeTroCorrectedStatus.Correction && stampSpace > 0)
            {
                img = Tiff.AddExtraSpaceToTopOfTIF(img, stampSpace, docimg.SaveFormat.Value);
            }

            SortedList<string, string> settings;
            if (floatingStamp)
            {
                var x = 0;
                var y = 0;
                var iWidth = 0;
                var iHeight = 0;
                var rotate = 1;
                if (stamp != null)
                {
                    x = stamp.Left;
                    y = stamp.Top;
                    iHeight = stamp.Height;
                    iWidth = stamp.Width;
                    rotate = stamp.Orientation;
                    if (!stamp.CustomTypeCode.IsEmpty())
                    {
                        // An annotation with a custom type code swaps in that stamp, but only when
                        // one is found; otherwise the default endorsement stamp is kept.
                        EndorsementStamp customStamp = GetClerkStamp(order, doc, docimg, stampType, null, null, true, stamp.CustomTypeCode);
                        if (customStamp != null)
                            endorsementStamp = customStamp;
                    }

                    settings = endorsementStamp.CreateStampSettings((SaveFormat)docimg.SaveFormat.GetValueOrDefault(), Setting, true, x, y, iHeight, iWidth, rotate, false, true);
                }
                else 
                {
                    // Without a floating stamp annotation, the stamp falls back to the same
                    // settings as a fixed stamp.
                    settings = endorsementStamp.CreateStampSettings((SaveFormat)docimg.SaveFormat.GetValueOrDefault(), Setting, false);
                }


            }
            else
            {
                settings = endorsementStamp.CreateStampSettings((SaveFormat)docimg.SaveFormat.GetValueOrDefault(), Setting, false);
            }


            stampedimage = PerformStamp(img, settings );
            if (stampedimage != null)
            {
                if (floatingStamp)
                {
                    if (docimg.ImageType == DocumentImageType.Normal.ToString())
                    {
                        // For normal images, the unstamped bytes are passed along with the stamped
                        // ones, so a floating stamp leaves a copy of the original page.
                        doc.AddOriginalFloatingBurninImageIfNecassry(img, stampedimage, docimg.ImageSequence.GetValueOrDefault(), props, burn: true);
                    }
                }

                docimg.SetImageBytes(stampedimage, props); 
                docimg.Endorsed = true;
                docimg.ModifyDate = DateTime.Now;
                docimg.ReStampImage = false;
                TraceLogging.LogInfo("StampDocumentImage", order, doc, docimg);

            }

        }

        /// <summary>
        /// Creates the stamping engine once and keeps it in _stamper for later calls. The
        /// "stamplogic" app setting picks it: 1 and 2 select the two named engines. Any other
        /// value, including a missing or non-numeric one (TryParse leaves 0), uses AnnotateStamp.
        /// </summary>
        private void SetStamper()
        {
            if (_stamper == null)
            {
                string s = ConfigurationManager.AppSettings["stamplogic"];
                if (s == null) s = "";
                int i = 0;
                int.TryParse(s, out i);
                switch (i)
                {
                    case 1:
                        _stamper = new TextToTiff();
                        break;
                    case 2:
                        _stamper = new AtalaStamp();
                        break;
                    default:
                        _stamper = new AnnotateStamp(); 
                        break; 
                }

            }

        }


        private byte[] PerformRemoveStamp(byte[] image, SortedList<string, string> settings)
        {
            SetStamper();
            return _stamper.RemoveStamp(image, settings );
        }

        /// <summary>
        /// The timing is logged in finally, so a stamping call that throws still records how long
        /// it ran.
        /// </summary>
        private byte[] PerformStamp(byte[] image, SortedList<string, string> settings)
        {
            // Perform Stamp for test purposes we display time required to blend an endorsement stamp into an image
            var dateB = DateTime.Now;
            try
            {
                SetStamper();
                return _stamper.Stamp(image, settings );

            }
            finally
            {
                var dateE = DateTime.Now;
                var ts = dateE.Subtract(dateB);
                TraceLogging.LogInfo(string.Format("Stamping Time: {1} Miliseconds  ({0} Seconds)",
                    ts.TotalSeconds, ts.TotalMilliseconds));
            }
        }


        /// <summary>
        /// Removes stamps from all images when imageSequence is -1, otherwise from that sequence
        /// only. An image qualifies when it is endorsed or its AllowRemoveStamp is set.
        /// </summary>
        public Document RemoveStamp(Order order, Document doc, int imageSequence = -1)
        {
            if (!doc.IsARecordableDoc)
                return doc;
            int totalimgcnt = doc.NormalImages.Count;
            int imgcnt = 0;
            bool removestampaction = imageSequence == -1;
            foreach (DocumentImage docimg in doc.DocumentImages.OrderBy(t => t.ImageSequence))
            {
                imgcnt++;
                removestampaction = imageSequence != -1 && imageSequence != docimg.ImageSequence ? false : (docimg.Endorsed.GetValueOrDefault() ? true: docimg.AllowRemoveStamp);
                // A replaced image no longer holds the old stamp, so its flags are cleared and the
                // replacement flag is reset. Later calls then treat the image as unstamped.
                if (docimg.ImageWasReplacedSoDoNotTryToRemoveStamp)
                {
                    removestampaction = false;
                    docimg.Endorsed = false;
                    docimg.AllowRemoveStamp = false;
                    docimg.ImageWasReplacedSoDoNotTryToRemoveStamp = false;
                }
                if (removestampaction)
                {
                    var stampType = EndorsementStampType.Original;
                    // For an image awaiting restamp, the stamp type comes from the old page count
                    // and old sequence. This way the stamp that is removed matches the one that
                    // was burned in before the pages changed.
                    if (docimg.ReStampImage)
                    {
                        stampType = Document.GetStampType(doc.OldPageCount, docimg.OldImageSequence);
                    }
                    else
                    {
                        stampType = Document.GetStampType(totalimgcnt, docimg.ImageSequence.GetValueOrDefault());
                    }

                    EndorsementStamp stamp = GetClerkStamp(order, doc, docimg , stampType, null, null, false);

                    byte[] unstampedImage = null;

                    DocumentImageSaveProps props = new DocumentImageSaveProps(Setting.Prefs);
                    if (order == null)
                    {
                        props.OrderPosted = true;
                    }
                    else
                    {
                        props.OrderPosted = order.IsPosted();

                    }


                    if (stamp != null)
                    {
                        byte[] img = GetImage(docimg);
                        unstampedImage = PerformRemoveStamp(img, stamp.CreateStampSettings((SaveFormat)docimg.SaveFormat.GetValueOrDefault(), Setting, false));
                        // The endorsed flags are cleared only when the stamper returned bytes;
                        // otherwise the image and its flags stay as they were.
                        if (unstampedImage != null)
                        {
                            docimg.SetImageBytes(unstampedImage, props);
                            docimg.Endorsed = false;
                            docimg.AllowRemoveStamp = false;
                            TraceLogging.LogInfo("RemoveStamp", order, doc, docimg);

                        }
                    }

                }

            }

            return doc;
        }

        #endregion

        public EndorsementStamp GetMailBackStamp(Order order)
        {
            // A null order looks up the receipt with order id 0.
            return Stamps.GetMailBackStamp(Endorsements, order, GetReceiptForOrder(order == null ? 0 : order.Id, false), Setting.Prefs, Users, LookupRetriever);
        }




    }
}
