/*
 * Takes in service requests, FTP subscriptions and redaction requests, and stores and reads the
 * document images behind them. Each intake method first creates a queue row, then an order or
 * document, then one image per page. It commits after each step so the generated ids exist before
 * the next rows and the file paths need them. Images are written through SaveImage or
 * BatchSaveImage, which act only on dirty images. These call
 * SaveImageToFileOrBlobWithoutCommitting to pick a share and a relative path (date, book/page or
 * clerk-file-number layout, or a preserved original path) and write the bytes; the caller's commit
 * then persists ImageShare, ImagePath and PreservePath. GetImage reads bytes back through
 * GetImageBytes and turns any failure into a PDF that shows the error text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Collections;
using System.Linq.Expressions;
using System.Transactions;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule;
using FENRIZA.Domain.Core;
using Queue = Landmark.Domain.MainModule.Entities.Queue;

namespace Landmark.Application.MainModule.OrderManagementService
{
    public partial class OrderService : IOrderService, IInitLandmarkConnection
    {
        /// <summary>
        /// Loads every queue row of the order and returns true if at least one has the given type
        /// and no CompleteDate. The loop has no early exit, so all rows are checked; an order with
        /// no rows gives false.
        /// </summary>
        public bool IsOrderPendingCompletion(Order order, QueueItemType type)
        {
            bool retval = false;
            var queues = _queueRepository.GetFilteredElements(x => x.OrderId == order.Id).ToList();
            foreach (Queue queue in queues)
            {
                if (queue.QueueType == (int) type)
                {
                    if (!queue.CompleteDate.HasValue)
                    {
                        retval = true;
                    }
                }
            }
            return retval;
        }

        /// <summary>
        /// files and extensions are parallel lists: extensions[i] describes files[i]. The queue is
        /// committed on its own before the order exists, then the order is attached to it and
        /// committed.
        /// </summary>
        public void SaveServiceRequest(long agentId, string name, string email, List<byte[]> files, List<string> extensions)
        {

                var props = new DocumentImageSaveProps(Setting.Prefs);
                var queue = Queue.CreateNew();

                queue.QueueType = (int) QueueItemType.DataService;
                _queueRepository.Add(queue);
                _queueRepository.UnitOfWork.CommitAndRefreshChanges();

                Order order;
                // The new order is linked to the already saved queue through its Order property
                // before being added and committed.
                queue.Order = order = Order.CreateNew();
                order.AgentId = agentId;
                order.ContactName = name;
                order.Email = email;
                _orderRepository.Add(order);
                _orderRepository.UnitOfWork.CommitAndRefreshChanges();

                var index = 0;
                foreach (byte[] file in files)
                {
                    // index moves in step with files, so an extensions list shorter than files
                    // throws on the indexer.
                    var extension = extensions[index++];
                    List<byte[]> images = null;
                    // The comparison ignores case, so ".PDF" matches too; a PDF is split into one
                    // black-and-white TIFF per page, and .tif/.tiff input goes through the
                    // multi-page splitter.
                    if (string.Equals(extension, ".pdf", StringComparison.CurrentCultureIgnoreCase))
                    {
                        images = ConvertTifToPDF.PDFToSeperateTiffPages(file, (int)SaveFormat.BlackAndWhite).ToList();
                    }
                    else if (string.Equals(extension, ".tif", StringComparison.CurrentCultureIgnoreCase) || string.Equals(extension, ".tiff", StringComparison.CurrentCultureIgnoreCase))
                    {
                        images = TiffUtility.SinglePageFromMultiPage(file, (int)SaveFormat.BlackAndWhite);
                    }

                    Document doc = order.AddDocument();
                    doc.Category = (int) DocumentCategory.Closed;
                    // PageCount comes from the number of split pages; for example, a 3-page PDF
                    // gives PageCount 3 and images with sequence 1, 2 and 3.
                    doc.PageCount = images.Count;
                    _documentRepository.Add(doc);

                    // The document is committed before its images are created so they can refer to
                    // its id.
                    _documentRepository.UnitOfWork.CommitAndRefreshChanges();

                    // The sequence restarts at 1 for each uploaded file's document.
                    var seqNo = 1;

                    foreach (byte[] tempImage in images)
                    {
                        DocumentImage docImage = doc.CreateDocumentImage(DocumentImageType.Image, seqNo++, SaveFormat.Tiff);
                        docImage.SetImageBytes(tempImage, props);
                        _documentImageRepository.Add(docImage);
                        // Each image is committed before SaveImage because the date-layout path
                        // uses docImage.Id, and that branch throws when Id is still zero.
                        _documentImageRepository.UnitOfWork.CommitAndRefreshChanges();

                        SaveImage(props, docImage);
                    }
                }

        }

        /// <summary>
        /// The completion time comes from _globalRepository rather than the local clock;
        /// rejectComment is stored as given, including null.
        /// </summary>
        public void CompleteServiceRequest(Queue queue, string rejectComment)
        {
            queue.CompleteDate = _globalRepository.GetCurrentDateTime();
            queue.Comment = rejectComment;
            _queueRepository.Modify(queue);
            _queueRepository.UnitOfWork.CommitAndRefreshChanges();

        }

        /// <summary>
        /// Both lookups below are plain delegations to the order repository's service-request
        /// queries.
        /// </summary>
        public List<Queue> GetServiceRequests(long agentId, DateTime from, DateTime to)
        {
            return _orderRepository.GetServiceRequests(agentId, from, to);
        }

        public List<Queue> GetServiceRequestByOrderId(long agentId, long orderId)
        {
            return _orderRepository.GetServiceRequestByOrderId(agentId, orderId);
        }
        
        /// <summary>
        /// Takes a single file, which is split into pages before any row is created; the queue is
        /// typed DataSubscription instead of DataService.
        /// </summary>
        public void SaveFTPSubscription(long agentId, string name, string email, string type, string dataimages, byte[] file, string extension)
        {
                List<byte[]> images = null;
                if (string.Equals(extension, ".pdf", StringComparison.CurrentCultureIgnoreCase))
                {
                    images = ConvertTifToPDF.PDFToSeperateTiffPages(file, (int)SaveFormat.BlackAndWhite).ToList();
                }
                else if (string.Equals(extension, ".tif", StringComparison.CurrentCultureIgnoreCase)  || string.Equals(extension, ".tiff", StringComparison.CurrentCultureIgnoreCase))
                {
                    images = TiffUtility.SinglePageFromMultiPage(file, (int)SaveFormat.BlackAndWhite);
                }

                var props = new DocumentImageSaveProps(Setting.Prefs);
                var queue = Queue.CreateNew();

                queue.QueueType = (int)QueueItemType.DataSubscription;
                _queueRepository.Add(queue);
                _queueRepository.UnitOfWork.CommitAndRefreshChanges();

                Order order;
                queue.Order = order = Order.CreateNew();
                order.AgentId = agentId;
                order.ContactName = name;
                order.Email = email;
                _orderRepository.Add(order);
                _orderRepository.UnitOfWork.CommitAndRefreshChanges();

                Document doc = order.AddDocument();
                doc.Category = (int) DocumentCategory.Closed;
                doc.PageCount = images.Count;
                // The document type is matched on ProgramControl by case-sensitive equality with a
                // key built from uppercased inputs; for example, type "daily" and dataimages
                // "images" give "FTPSUBSCRIPTIONDAILYIMAGES". A null type or dataimages throws on
                // ToUpper.
                var reportType = DocumentTypes.Find(x => string.Equals(x.ProgramControl, "FTPSUBSCRIPTION" + type.ToUpper() + dataimages.ToUpper()));
                if (reportType != null)
                {
                    doc.DocumentTypeId = reportType.Id;
                    // Fees are computed by reporting a type change from 0 to the found id before
                    // the document is saved; with no matching type, the document is saved untyped
                    // and no fee is calculated.
                    InitFeeCalculationClass(false);
                    FeeCalculation.DocumentTypeChanged(order, doc, 0, reportType.Id);
                }
                _documentRepository.Add(doc);
                _documentRepository.UnitOfWork.CommitAndRefreshChanges();

                var seqNo = 1;

                foreach (byte[] tempImage in images)
                {
                    DocumentImage docImage = doc.CreateDocumentImage(DocumentImageType.Image, seqNo++, SaveFormat.Tiff);
                    docImage.SetImageBytes(tempImage, props);
                    _documentImageRepository.Add(docImage);
                    _documentImageRepository.UnitOfWork.CommitAndRefreshChanges();

                    SaveImage(props, docImage);
                }


        }

        /// <summary>
        /// Same steps as CompleteServiceRequest, applied to a subscription queue row.
        /// </summary>
        public void CompleteFTPSubscrition(Queue queue, string rejectComment)
        {
            queue.CompleteDate = _globalRepository.GetCurrentDateTime();
            queue.Comment = rejectComment;
            _queueRepository.Modify(queue);
            _queueRepository.UnitOfWork.CommitAndRefreshChanges();

        }

        public List<Queue> GetFTPSubscriptions(long agentId, DateTime from, DateTime to)
        {
            return _orderRepository.GetFTPSubscriptions(agentId, from, to);
        }

        public Queue GetFTPSubscriptionByOrderId(long agentId, long orderId)
        {
            return _orderRepository.GetFTPSubscriptionByOrderId(agentId, orderId);
        }




        /// <summary>
        /// Records the location on the order through SetDuration, which also receives queue and
        /// save. When queue is null, neither assembly comparison matches and only the order save
        /// below can happen.
        /// </summary>
        public void SetOrderDurationLocation(Order order, string location, bool save = true, ProcessQueue? queue = null)
        {

            order.SetDuration(location, queue, save);

            if (queue == ProcessQueue.OrderAssemblyStandard || queue == ProcessQueue.OrderAssemblyTransferOnly )
            {
                //When set to another queued status by processer
                //All previous records should be completed.
                var completeDate = _globalRepository.GetCurrentDateTime();
                // queue.Value is safe here because the condition above guarantees a value. Every
                // matching row gets the same timestamp, overwriting any CompleteDate it already
                // had, and this commit happens even when save is false.
                foreach (Queue recQueue in _queueRepository.ByFilter(x => x.OrderId == order.Id && x.QueueType == (int)queue.Value))
                {
                    //They should already have one, but you can never be sure.
                   recQueue.CompleteDate = completeDate;
                   _queueRepository.Modify(recQueue);
                }
                _queueRepository.UnitOfWork.CommitAndRefreshChanges();
            }


            // save gates only the order update; the queue completion above is committed
            // regardless.
            if (save)
            {
                _orderRepository.Modify(order);
                _orderRepository.UnitOfWork.CommitAndRefreshChanges();
            }


        }

        /// <summary>
        /// Passes childDocPointer 0, which in the clerk-file-number layout gives names without the
        /// image id.
        /// </summary>
        public void SaveImageToFileOrBlobWithoutCommitting(DocumentImageSaveProps props, DocumentImage docImage, bool skipDBSave = false)
        {

            SaveImageToFileOrBlobWithoutCommitting(props, docImage, skipDBSave, 0);

        }

        /// <summary>
        /// Registers the image with the repository (add if transient, otherwise modify) unless
        /// skipDBSave is set, then writes the file, but commits nothing. The caller's commit is
        /// what stores the ImageShare, ImagePath and PreservePath set here.
        /// </summary>
        public void SaveImageToFileOrBlobWithoutCommitting(DocumentImageSaveProps props, DocumentImage docImage, bool skipDBSave, long childDocPointer)
        {

            if (!skipDBSave)
            {

                if (docImage.IsTransient())
                {
                    _documentImageRepository.Add(docImage);
                }
                else
                {
                    _documentImageRepository.Modify(docImage);
                }

            }

            // An image already marked PreservePath skips path building and goes straight to the
            // file-level check at the end.
            if (!(docImage.PreservePath ?? false))
            {

                // Files are written to a share when blob storage is off, or when an original
                // back-post path must be kept. Otherwise this block is skipped, and only the
                // HasPreservedPathAtFileLevel check below can write a file.
                if (!props.StoreDocumentImagesInBlob || (props.PreserveBackPostOrigImagePath && !docImage.OrigBackPostImportPath.IsEmpty()))
                {
                    
                    String subfolder = "";
                    // The value is appended to the file name, not used as a folder; for example,
                    // Id 57 with ImageType "Image" gives "57_Image.tif".
                    subfolder = "_" + docImage.ImageType.NullSafeTrim();

                    docImage.ImageShare = props.GetDocumentImagesShare();
                    var bookaspage = props.UseBookPageLayout();
                    var cfnpdf = !docImage.ClerkFileNumber.IsEmpty() && props.UseCFNLayout();

                    // The book/page layout needs book number, page number and book type together;
                    // the clerk-file-number layout needs the clerk file number, its setting and a
                    // book type.
                    if (docImage.BookNumber.IsEmpty() || docImage.PageNumber.IsEmpty() || docImage.BookType.IsEmpty())
                    {
                        bookaspage = false;

                    }

                    if (docImage.BookType.IsEmpty())
                    {
                        cfnpdf = false;
                    }

                    

                    var path = props.GetDocumentImagesPath();
                    // Folder names use the local clock, which is separate from the database time
                    // used for queue completion.
                    var now = DateTime.Now;

                    // Maps the original import path onto a known share. Each ImageShare lookup's
                    // StringValue is replaced by its ListValue, ignoring case, and then the first
                    // lookup whose ListValue starts the path becomes the share, with the rest kept
                    // as the relative path.
                    if (props.PreserveBackPostOrigImagePath && !docImage.OrigBackPostImportPath.IsEmpty())
                    {
                       var OrigImagePath = docImage.OrigBackPostImportPath.NullSafeTrim();
                       var PreservedImageShare = "";
                       var NonSharePath = "";

                       var shares = LookupRetriever.GetActiveLookups("ImageShare");

                       foreach (LookupList list in shares.Where(t => !t.StringValue.IsEmpty()))
                       {
                           if (OrigImagePath.ToLower().Contains(list.StringValue.NullSafeTrimToLower()))
                            {
                                OrigImagePath = OrigImagePath.Replace(list.StringValue, list.ListValue, StringComparison.CurrentCultureIgnoreCase);
                            }
                        }

                        foreach (LookupList list in shares)
                        {
                            if (OrigImagePath.ToLower().StartsWith(list.ListValue.NullSafeTrimToLower()))
                            {
                                PreservedImageShare = list.ListValue.NullSafeTrim();
                                NonSharePath = OrigImagePath.Substring(list.ListValue.NullSafeTrim().Length);
                                break;
                            }
                        }
                        
                        if (PreservedImageShare.IsEmpty())
                        {
                            // Falls back to cutting at the first backslash at or after index 3,
                            // which skips a leading double backslash. For example,
                            // @"\\srv\img\a\1.tif" gives share @"\\srv" and path @"\img\a\1.tif",
                            // and @"C:\img\1.tif" gives share @"C:\img".
                            var slashIndex = OrigImagePath.IndexOf("\\", 3);
                            if (slashIndex > -1)
                            {
                                PreservedImageShare = OrigImagePath.Substring(0, slashIndex);
                                NonSharePath = OrigImagePath.Substring(slashIndex);
                            }
                        }

                        // Once a share is found, the image keeps its original location, and
                        // PreservePath makes this save and later saves skip the layout rules
                        // below.
                        if (!PreservedImageShare.IsEmpty())
                        {
                            docImage.ImageShare = PreservedImageShare;
                            path = NonSharePath;
                            docImage.PreservePath = true;
                            TraceLogging.LogInfo("SaveImage: Preserved Path=" + docImage.ImageShare + path, null, null, docImage);
                        }
                    }



                    if (!(docImage.PreservePath ?? false))
                    {
                        // The date layout is used whenever the order is not posted or neither
                        // special layout applies. It builds year\month\day\ without zero padding,
                        // so month 3 becomes folder "3". AltFileExtension replaces both the suffix
                        // and ".tif".
                        if (!props.OrderPosted || (!bookaspage && !cfnpdf))
                        {
                            path = path + now.Year.ToString() + "\\";
                            path = path + now.Month.ToString() + "\\";
                            path = path + now.Day.ToString() + "\\";

                            // Only this layout needs the id, so the check sits here and not before
                            // the book/page or clerk-file-number branches.
                            if (docImage.Id == 0)
                            {
                                throw new Exception("Cannot save image, Id is zero");
                            }

                            if (props.AltFileExtension.IsEmpty())
                            {
                                path = path + docImage.Id.ToString() + subfolder + ".tif";
                            }
                            else
                            {
                                path = path + docImage.Id.ToString() + "." + props.AltFileExtension;
                            }
                        }
                        else if (bookaspage)
                        {
                       
                            // Transfer forms add "_" plus the image sequence after the page
                            // number, so each sequence on one page gets its own file; other types
                            // use just the page number. This layout ignores AltFileExtension.
                            if (docImage.ImageType.NullSafeTrimToLower() == "transferform")
                            {
                                path = path + docImage.BookType + "\\";
                                path = path + docImage.BookNumber + "\\";
                                path = path + docImage.PageNumber + "_" + docImage.ImageSequence.ToString() + subfolder + ".tif";
                            }
                            else
                            {
                                path = path + docImage.BookType + "\\";
                                path = path + docImage.BookNumber + "\\";
                                path = path + docImage.PageNumber + subfolder + ".tif";
                            }

                        }
                        else if (cfnpdf)
                        {
                            // Clerk-file-number layout: BookType\year\month\day\ then
                            // CFN_sequence. When childDocPointer is non-zero, the image id is
                            // added as well, e.g. CFN_2_57_Image.tif.
                            path = path + docImage.BookType + "\\";
                            path = path + now.Year.ToString() + "\\";
                            path = path + now.Month.ToString() + "\\";
                            path = path + now.Day.ToString() + "\\";

                            if (childDocPointer == 0)
                            {
                                path = path + docImage.ClerkFileNumber + "_" + docImage.ImageSequence.ToString() + subfolder + ".tif";
                            }
                            else
                            {
                                path = path + docImage.ClerkFileNumber + "_" + docImage.ImageSequence.ToString() + "_" + docImage.Id.ToString() + subfolder + ".tif";
                            }
                        }
                        else
                        {
                            path = path + now.Year.ToString() + "\\";
                            path = path + now.Month.ToString() + "\\";
                            path = path + now.Day.ToString() + "\\";

                            if (props.AltFileExtension.IsEmpty())
                            {
                                path = path + docImage.Id.ToString() + subfolder + ".tif";
                            }
                            else
                            {
                                path = path + docImage.Id.ToString() + "." + props.AltFileExtension;
                            }
                        }
                    }

                    TraceLogging.LogInfo("SaveImage",null, null, docImage);

                    // Without bytes nothing is written and ImagePath is left as it was.
                    if (docImage.TempImageBytes == null)
                    {
                        TraceLogging.LogInfo("SaveImage - TempImageBytes = NULL", null, null, docImage);
                        return;
                    }
                    else
                    {
                        SaveFile(docImage.ImageShare, path, docImage.TempImageBytes);
                        // The bytes are checked again after SaveFile, and only when they are still
                        // set does ImagePath take the new relative path.
                        if (docImage.TempImageBytes == null)
                        {
                            TraceLogging.LogInfo("SaveImage - TempImageBytes = NULL 2nd check", null, null, docImage);
                            return;
                        }
                        else
                        {
                            docImage.ImagePath = path;
                        }
                    }

                    // Returning here keeps the file-level block below from writing the same image
                    // a second time.
                    return;
                }

            }

            // Reached for images that already had PreservePath or when blob storage is used; the
            // bytes are rewritten to the existing ImageShare and ImagePath.
            if (docImage.HasPreservedPathAtFileLevel)
            {
                TraceLogging.LogInfo("SaveImage: HasPreservedPathAtFileLevel", null, null, docImage);
                if (docImage.TempImageBytes == null)
                {
                    TraceLogging.LogInfo("SaveImage - TempImageBytes = NULL", null, null, docImage);
                    return;
                }
                SaveFile(docImage.ImageShare, docImage.ImagePath, docImage.TempImageBytes);                    
                if (docImage.TempImageBytes == null)
                {
                    TraceLogging.LogInfo("SaveImage - TempImageBytes = NULL 2nd check", null, null, docImage);
                    return;
                }
            }

        }

        public void SaveRedactionRequest(Document doc, string name, string email, string notes, List<RedactionRequestDocumentItem> files)
        {
            var props = new DocumentImageSaveProps(Setting.Prefs);
            var queue = Queue.CreateNew();

            queue.QueueType = (int)QueueItemType.RedactionRequest;
            queue.DocumentId = doc.Id;
            // The description is the book type, followed by " number / page" when a book number
            // exists; for example, "OR", "12", "34" gives "OR 12 / 34", and a blank book number
            // gives just "OR".
            queue.Description = (String.IsNullOrWhiteSpace(doc.BookNumber) ? doc.BookType : doc.BookType + " " + doc.BookNumber + " / " + doc.PageNumber).NullSafeTrim();
            // The queue is only added here; the single commit below stores it together with the
            // request that references it.
            _queueRepository.Add(queue);

            var request = new RedactionRequest
            {
                Email = email,
                Name = name,
                Notes = notes,
                Queue = queue
            };

            _redactionRequestRepository.Add(request);

            _redactionRequestRepository.UnitOfWork.CommitAndRefreshChanges();


            foreach (var file in files)
            {
                // Each uploaded file becomes its own one-page Closed document whose image keeps
                // its original format.
                var viewDoc = Document.CreateNew();
                viewDoc.Category = (int)DocumentCategory.Closed;
                viewDoc.PageCount = 1;


                var docImage = viewDoc.CreateDocumentImage(DocumentImageType.Image, 1, SaveFormat.Original);
                docImage.SetImageBytes(file.File, props);

                _documentRepository.Add(viewDoc);
                _documentImageRepository.Add(docImage);

                // The document must be committed before the link row, which needs viewDoc.Id.
                _documentRepository.UnitOfWork.CommitAndRefreshChanges();

                var redactionRequestDocument = new RedactionRequestDocument {
                    DocumentId = viewDoc.Id,
                    RedactionRequestId = request.Id, FileName = file.FileName
                };
                _redactionRequestDocumentRepository.Add(redactionRequestDocument);
                _redactionRequestDocumentRepository.UnitOfWork.CommitAndRefreshChanges();

                // The image is saved last, after the link row is committed.
                SaveImage(props, docImage);
            }
        }


        public void SaveImage(DocumentImageSaveProps props, DocumentImage docImage)
        {
            // Uses childDocPointer 0, the same default as the non-committing overload.
            SaveImage(props, docImage, 0);
        }

        public void SaveImage(DocumentImageSaveProps props, DocumentImage docImage, long childDocPointer)
        {

            // Clean images are skipped, so calling this twice writes once.
            if (!docImage.IsImageDirty)
            {
                TraceLogging.LogInfo("SaveImage - Image Not Dirty - Not Saved",null, null, docImage);
                return;
            }

            SaveImageToFileOrBlobWithoutCommitting(props, docImage, false , childDocPointer);

            _documentImageRepository.UnitOfWork.CommitAndRefreshChanges();

            // The dirty flag is cleared only after the commit succeeds, so an exception leaves the
            // image dirty and it is written again on the next save.
            docImage.IsImageDirty = false;
        }

        /// <summary>
        /// Same per-image steps as SaveImage but with a single commit at the end. Here the dirty
        /// flags are cleared before that commit, and childDocPointer is always 0.
        /// </summary>
        public void BatchSaveImage(DocumentImageSaveProps props, IEnumerable<DocumentImage> docImages)
        {


            foreach (DocumentImage docImage in docImages)
            {
                if (!docImage.IsImageDirty)
                {
                    TraceLogging.LogInfo("SaveImage - Image Not Dirty - Not Saved", null, null, docImage);
                    continue;
                }

                SaveImageToFileOrBlobWithoutCommitting(props, docImage, false);

                docImage.IsImageDirty = false;
            }

            _documentImageRepository.UnitOfWork.CommitAndRefreshChanges();
        }




        public string WatermarkText
        {
            get
            {
                // A blank setting is not cached, so it is fetched again on every access until it
                // returns text.
                if (_watermarkText.IsEmpty())
                {
                    _watermarkText = Setting.GetWebsiteWatermarkText();
                }
                return _watermarkText;
            }
        }

        public string NoAccessText
        {
            get
            {
                // Same lazy caching as WatermarkText, with the same re-fetch when the message is
                // blank.
                if (_noacessText.IsEmpty())
                {
                    _noacessText = Setting.GetImageNoAccessMessage();
                }
                return _noacessText;
            }
        }

      
        /// <summary>
        /// Exceptions from GetImageBytes do not escape. On success the raw stored bytes are
        /// returned, but a missing image, one shorter than 72 bytes, or an exception returns a PDF
        /// showing the error text, and ImageRetrievalError is set.
        /// </summary>
        public byte[] GetImage(DocumentImage docImage)
        {
            var errorText = string.Empty;
            byte[] retval = null;
            docImage.ImageRetrievalError = false;

            try
            {
                retval = GetImageBytes(docImage);

                // TempImageBytes is checked rather than retval; GetImageBytes returns that same
                // field on each path.
                if (docImage.TempImageBytes == null || docImage.TempImageBytes.Length < 72)
                {
                    errorText = string.Format("Invalid tiff {0} ImageShare={1} ImagePath={2}. ", Environment.NewLine, docImage.ImageShare.NullSafeTrim(), docImage.ImagePath.NullSafeTrim());
                    if (docImage.TempImageBytes != null)
                    {
                        errorText += Environment.NewLine;
                        errorText += "Length=" + docImage.TempImageBytes.Length.ToString();
                    }
                    errorText += Environment.NewLine;
                    errorText += "DocumentId=" + docImage.DocumentId.ToString();
                }
            }
            catch (Exception ex)
            {
                // The share/path header is added only when no bytes were loaded; the exception
                // text is appended in every case.
                if (docImage.TempImageBytes == null)
                {
                    errorText = string.Format("Invalid tiff {0} ImageShare={1} ImagePath={2}. ", Environment.NewLine, docImage.ImageShare.NullSafeTrim(), docImage.ImagePath.NullSafeTrim());
                    errorText += Environment.NewLine;
                    errorText += "DocumentId=" + docImage.DocumentId.ToString();
                    errorText += Environment.NewLine;
                }
                errorText += ex.ToString();
            }
            finally
            {
                // The error PDF is built in finally so that both the short-image case and the
                // exception case end up here.
                if (errorText != string.Empty)
                {
                    docImage.ImageRetrievalError = true;
                    TraceLogging.LogInfo("OrderService.GetImage Error = " + errorText);
                    var tiffBytes = Tiff.CreateCustomMsgTiff(errorText, true);
                    var ms = new MemoryStream();
                    TiffPdfWriter.TiffToPdf(tiffBytes, ms);
                    retval = ms.ToArray();
                }
            }

            return retval;
        }


        /// <summary>
        /// With no ImagePath, bytes come from ImageBytes if loaded; otherwise they are queried from
        /// the database once, but only when nothing is cached and the image has an id, so transient
        /// images return null. With a path, the file is read unless bytes are cached, and splash
        /// pages are always re-read.
        /// </summary>
        public byte[] GetImageBytes(DocumentImage docImage, bool suppressErrorImage = false)
        {
            var stime = DateTime.Now;
            TraceLogging.LogInfo("  ");
            TraceLogging.LogInfo("GetImage - START");
            try
            {
                if (string.IsNullOrWhiteSpace(docImage.ImagePath))
                {
                    if (docImage.ImageBytes == null)
                    {
                        if (docImage.TempImageBytes == null && docImage.Id > 0)
                        {
                            //Image has no path and no bytes loaded yet.
                            //Go run the database query and get it!
                            docImage.ImageBytes = _orderRepository.GetImageBytes(docImage);
                            docImage.TempImageBytes = docImage.ImageBytes;
                            
                        }
                            return docImage.TempImageBytes;
                    }
                    else
                    {
                        docImage.TempImageBytes = docImage.ImageBytes;
                        return docImage.TempImageBytes;
                    }
                }
                else
                {
                    if (docImage.TempImageBytes == null || docImage.IsASplashPage)
                    {
                        var imageShare = docImage.ImageShare ?? "";

                        // A trailing backslash is added to a non-empty share, so share
                        // @"\\srv\img" and path @"a\1.tif" give @"\\srv\img\a\1.tif"; an empty
                        // share uses the path as is.
                        if (!imageShare.EndsWith(@"\") && imageShare != "")
                        {
                            imageShare += @"\";
                        }

                        docImage.TempImageBytes = GetFile(imageShare + docImage.ImagePath, suppressErrorImage);
                    }
                    return docImage.TempImageBytes;
                }
            }
            finally
            {
                // The elapsed time and loaded byte count are logged in finally, so they appear
                // even when loading throws.
                var etime = DateTime.Now;
                var diff = etime.Subtract(stime);
                // The arguments are swapped in the format, so milliseconds print first and seconds
                // in the brackets.
                string secondsText = string.Format("{1} Miliseconds  ({0} Seconds)", diff.TotalSeconds, diff.TotalMilliseconds);
                var bsize = 0;
                if (docImage != null && docImage.TempImageBytes != null)
                {
                    bsize = docImage.TempImageBytes.Length;
                }
                TraceLogging.LogInfo(string.Format("GetImage - END: {0}  byte[].length = {1}", secondsText, bsize));
            }


        }

    }
}
