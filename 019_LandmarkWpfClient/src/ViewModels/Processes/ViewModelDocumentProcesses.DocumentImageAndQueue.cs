/*
 * Drives the process screen's image viewer and queue retrieval: it opens a queue item or fetches
 * the next one, loads page images into the viewer, and keeps annotations and floating stamps in
 * step with the document's images. Queue fetches go through DispatchAction, which runs the service
 * call on a BackgroundWorker and, in a finally step, clears the busy state and refreshes the UI.
 * Each service lookup retries with a delay keyed to the attempt count, then fails with a wrapped
 * exception. Image loading funnels through GetDocumentImage, which chooses the image type to
 * request, may reuse the viewer's current pages, then loads the viewer and resets stamps, current
 * image and page securities. Viewer events are acted on only when their ViewerGUID matches this
 * view model's ImageViewerGUID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Linq;
using System.Windows;
using Landmark.Domain.MainModule.Entities;
using Landmark.Infrastructure.CrossCutting.Utility.TimeDelay;
using Landmark.Wpf.Client.Models.Image;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Orders;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.Models.Document;
using System.Security.AccessControl;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
    using Application = System.Windows.Application;
    public partial class ViewModelDocumentProcesses : ViewModelBase
    {
        /// <summary>
        /// Records an annotation change from the viewer into the matching DocumentImage without
        /// reloading the viewer's pages. The branch depends on the event's image type: original or
        /// originalpure, transfer form, or anything else, which is treated as a regular page.
        /// </summary>
        public void AnnotateImageWithoutReloading(AnnotateImageNoReplaceEventArgs e)
        {
            // Several viewers may raise this event, so only the one whose GUID matches this view
            // model is handled.
            if (e != null && e.ViewerGUID == this.ImageViewerGUID)
            {
               if (this.CurrentDocument != null && this.CurrentDocument.Document != null)
                {
                    // The save properties come from the current preferences and are passed to
                    // whichever Add...IfNecassry call runs below.
                    var docImageSaveProps = new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs);

                    // Original images only get a floating burn-in entry here; burn: false leaves
                    // the stamp unburned at this point.
                    if ((e.ImageType == ViewerImageType.originalpure || e.ImageType == ViewerImageType.original))
                    {
                        this.CurrentDocument.Document.AddOriginalFloatingBurninImageIfNecassry(e.OriginalBytes, e.AnnotatedBytes, e.ImageSequence, docImageSaveProps,
                            burn: false);
                    }
                    else if (e.ImageType == ViewerImageType.transferform || e.ImageType == ViewerImageType.originaltransferform)
                    {
                        // Only the first transfer-form image with the event's sequence is updated;
                        // if there is none, the annotation step is skipped but the original
                        // transfer-form image is still added.
                        var tf = this.CurrentDocument.Document.DocumentImages.Where(x =>
                                x.ImageType == Document.ImageTypeName(DocumentImageType.Transferform) && x.ImageSequence == e.ImageSequence)
                            .FirstOrDefault();
                        if (tf != null)
                        {
                            // With StoreAllAnnotations on, an image that already carries a legacy
                            // annotation keeps it and the new annotations are dropped. With the
                            // setting off, the new annotations always overwrite.
                            if (Main.Instance().GetSettingValue.StoreAllAnnotations)
                            {
                                if (!tf.HasLegacyAnnotation)
                                    tf.Annotations = e.Annotations;
                            }
                            else
                            {
                                tf.Annotations = e.Annotations;
                            }

                            // The image bytes are fetched from the service only when none are
                            // cached yet, so repeated annotation events on the same page cause a
                            // single fetch.
                            if (tf.TempImageBytes == null)
                            {
                                tf.TempImageBytes = Main.Instance().OrderService.GetImage(tf);
                            }
                        }

                        this.CurrentDocument.Document.AddOriginalTransferFormImageIfNecassry(e.OriginalBytes, e.AnnotatedBytes, e.ImageSequence, docImageSaveProps);
                    }
                    else
                    {
                        // Same handling as the transfer-form branch, applied to the regular page
                        // with the event's sequence.
                        var docImage = this.CurrentDocument.Document.DocumentImages.Where(x =>
                                x.ImageType == Document.ImageTypeName(DocumentImageType.Regular) && x.ImageSequence == e.ImageSequence)
                            .FirstOrDefault();
                        if (docImage != null)
                        {
                            if (Main.Instance().GetSettingValue.StoreAllAnnotations)
                            {
                                if (!docImage.HasLegacyAnnotation)
                                    docImage.Annotations = e.Annotations;
                            }
                            else
                            {
                                docImage.Annotations = e.Annotations;
                            }

                            if (docImage.TempImageBytes == null)
                            {
                                docImage.TempImageBytes = Main.Instance().OrderService.GetImage(docImage);
                            }
                        }

                        // The original image is added first so the floating-stamp backup below has
                        // an original to work against.
                        this.CurrentDocument.Document.AddOriginalImageIfNecassry(e.OriginalBytes, e.AnnotatedBytes, e.ImageSequence, docImageSaveProps);
                        // ImageSequence is 1-based, while the backup method takes a 0-based page
                        // index. For example, sequence 3 becomes page 2.
                        CreateOrUpdateOriginalFloatingStampBackup(e.ImageSequence - 1);
                    }
                }
            }
        }

        /// <summary>
        /// Reapplies the floating stamp for one 0-based page and burns it in. During that work the
        /// viewer is switched to the originalpure or original image type, and the previous type is
        /// restored at the end.
        /// </summary>
        private void CreateOrUpdateOriginalFloatingStampBackup(int page)
        {
            // Nothing to do without a loaded document.
            if (this.CurrentDocument == null || this.CurrentDocument.Document == null) return;
            var doc = this.CurrentDocument.Document;
            var annotations = doc.GetAnnotations();
            // GetAnnotations yields one markup string per page, indexed from 0. Work starts only
            // if at least one page's markup mentions a floating stamp.
            if (annotations != null && annotations.Count > 0 && annotations.Any(t => t.NullSafeTrim().Contains("floatingStamp")))
            {
                var stampWasApplied = false;
                // The viewer's image type is saved here and put back at the end, whether or not a
                // stamp was applied.
                var saveImageType = ImageViewerView.ImageType;
                bool useOriginalPureImageForFloatingPost = false;
                DocumentImage ogpure;
                // Pure originals are preferred when the document has any. They are dropped only
                // when the pure image for this page (sequence page + 1) reports a retrieval error.
                if (doc.OriginalPureImages != null && doc.OriginalPureImages.Count > 0)
                {
                    useOriginalPureImageForFloatingPost = true;
                    ogpure = doc.OriginalPureImages.FirstOrDefault(t => t.ImageSequence.GetValueOrDefault() == page + 1);
                    if (ogpure != null && ogpure.ImageSequence.GetValueOrDefault() == page + 1)
                    {
                        if (ogpure.ImageRetrievalError) useOriginalPureImageForFloatingPost = false;
                    }
                }

                if (useOriginalPureImageForFloatingPost)
                    ImageViewerView.ImageType = ViewerImageType.originalpure;
                else
                    ImageViewerView.ImageType = ViewerImageType.original;
                // Only the entry at index page is looked at; every other index is skipped. Blank
                // markup is skipped as well.
                for (var i = 0; i < annotations.Count; i++)
                {
                    if (i != page)
                    {
                        continue;
                    }

                    var markupItem = annotations[i];
                    if (String.IsNullOrWhiteSpace(markupItem))
                    {
                        continue;
                    }

                    if (markupItem.Contains("floatingStamp"))
                    {
                        // AddFloatingStamp takes a 1-based page number, hence i + 1. For example,
                        // page 2 stamps page 3.
                        this.AddFloatingStamp(doc, i + 1, true, true, false);
                        stampWasApplied = true;
                    }
                }

                // The burn-in runs only if a stamp was actually added, and the image type is
                // restored after it in both cases.
                if (stampWasApplied)
                    ImageViewerView.BurnInAllPagesOnPost(page);
                ImageViewerView.ImageType = saveImageType;
            }
        }

        /// <summary>
        /// Validations the changed.
        /// </summary>
        /// <param name="hasErrors">if set to <c>true</c> [has errors].</param>
        public void ValidationChanged(bool hasErrors)
        {
            this.HasErrors = hasErrors;
        }

        /// <summary>
        /// Reloads one page's images when the viewer switches annotation mode. Pending changes are
        /// saved first so the reload reads current data.
        /// </summary>
        public void ReloadImagesForAnnotationMode(ReloadImagesForAnnotationModeEventArgs e)
        {
            if (e != null && e.ViewerGUID == this.ImageViewerGUID)
            {
                if (this.CurrentDocument != null && this.CurrentDocument.Document != null)
                {
                    // Images with Id 0 have not been saved yet. SaveCurrentItem(true) persists
                    // them before any image bytes are reloaded.
                    if (CurrentDocument.Document.DocumentImages.Any(x => x.Id == 0))
                        SaveCurrentItem(true);
                    // Both transfer-form viewer types map to the transfer-form image type name;
                    // every other type maps to the regular image.
                    var sImageType = e.ImageType == ViewerImageType.transferform ||
                                     e.ImageType == ViewerImageType.originaltransferform
                        ? Document.ImageTypeName(DocumentImageType.Transferform)
                        : Document.ImageTypeName(DocumentImageType.Regular);
                    var doci = this.CurrentDocument.Document.DocumentImages
                        .FirstOrDefault(x => x.ImageType == sImageType && x.ImageSequence == e.ImageSequence);
                    // If no image matches the type and sequence, nothing is reloaded and the
                    // viewer's annotations are left unchanged.
                    if (doci == null) return;
                    // A dirty image is saved through the service before reloading so its changes
                    // are not lost.
                    if (doci.IsImageDirty)
                        Main.Instance().OrderService.SaveDocumentImage(this.CurrentDocument.Document, null);
                    // Clearing the cached bytes of an annotated image forces the following load to
                    // fetch fresh bytes instead of reusing stale ones.
                    if (doci.HasAnnotations)
                        doci.TempImageBytes = null;
                    // The event's ImageSequence is passed as the page number, so GetDocumentImage
                    // compares it against 1-based sequences.
                    GetDocumentImage(this.CurrentDocument.Document, e.AnnotationMode, e.ImageSequence);
                    // Annotations are loaded only in normal view. Every other image type is given
                    // null so no markup is drawn over originals or transfer forms.
                    if (this.ImageViewerView.ImageType == ViewerImageType.normal)
                        this.ImageViewerView.LoadAnnotations(this.CurrentDocument.Document.GetAnnotations());
                    else
                        this.ImageViewerView.LoadAnnotations(null);
                }
            }
        }

        /// <summary>
        /// Loads the document's page images into the viewer and configures the viewer for this
        /// document. pageNumber is a 1-based image sequence; the default of -1 means no particular
        /// page.
        /// </summary>
        public void GetDocumentImage(Document doc, bool reloadForAnnotations = false, int pageNumber = -1)
        {
            if (doc == null || this.ImageViewerView == null) return;
            TraceLogging.LogInfo("GetDocumentImage - START", null, doc);
            byte[][] docImages = null;
            try
            {
                var saveImageType = this.ImageViewerView.ImageType;
                Document sourceDoc = null;
                // When the document has a source document, the images and bytes are read and
                // written on that source, while the viewer is given doc itself.
                if (doc.Source() != null)
                {
                    sourceDoc = doc.Source();
                }
                else
                {
                    sourceDoc = doc;
                }

                // An image-type switch is considered only when the viewer shows normal or
                // transfer-form images and some image is annotated, or when this call is an
                // annotation reload.
                if (((this.ImageViewerView.ImageType == ViewerImageType.normal ||
                     this.ImageViewerView.ImageType == ViewerImageType.transferform) && sourceDoc.DocumentImages.Any(di => di.HasAnnotations)) || reloadForAnnotations)
                {
                    DocumentImage pageImage = null;
                    // With a page number, the matching normal image is looked up so its annotation
                    // and original state can decide the request type.
                    if (pageNumber > -1)
                    {
                        pageImage = sourceDoc.DocumentImages.FirstOrDefault(t =>
                            t.ImageType == ViewerImageType.normal.ToString() && t.ImageSequence.GetValueOrDefault() == pageNumber);
                    }                    
                    // With StoreAllAnnotations on and original images present, a reload requests
                    // the unannotated original set when the page has no normal image, or when that
                    // image is annotated and an original exists for its sequence. Only
                    // saveImageType changes; the viewer's own ImageType stays as it is.
                    if (reloadForAnnotations && Main.Instance().GetSettingValue.StoreAllAnnotations && sourceDoc.OriginalImages.Count > 0 &&
                        (pageImage == null || (pageImage.HasAnnotations && sourceDoc.HasOriginalImage(pageImage.ImageSequence.GetValueOrDefault()))))
                    {
                        // normal maps to original and transferform maps to originaltransferform;
                        // any other type is kept.
                        saveImageType = this.ImageViewerView.ImageType == ViewerImageType.normal
                            ? ViewerImageType.original
                            : this.ImageViewerView.ImageType == ViewerImageType.transferform
                                ? ViewerImageType.originaltransferform
                                : this.ImageViewerView.ImageType;
                        if (saveImageType == ViewerImageType.original)
                        {
                            // Each normal image is tagged with the hash of the original at the
                            // same sequence, or null if none exists, so the two can later be
                            // matched.
                            foreach (var normalImage in sourceDoc.NormalImages)
                            {
                                var originalImage = sourceDoc.OriginalImages.FirstOrDefault(x => x.ImageSequence == normalImage.ImageSequence);
                                normalImage.OriginalImageHash = originalImage?.Hash;
                            }
                        }
                    }
                }

                byte[][] specificPages = null;

                // The pure-original path applies only to annotation reloads requesting original or
                // normal images, and only when the requested page has an originalpure image.
                if (reloadForAnnotations &&
                    (saveImageType == ViewerImageType.original || saveImageType == ViewerImageType.normal) &&
                    sourceDoc.OriginalPureImages.Count > 0)
                {
                    if (doc.DocumentImages.Any(t =>
                        t.ImageType == ViewerImageType.originalpure.ToString() && t.ImageSequence.GetValueOrDefault() == pageNumber))
                    {
                        // The viewer's current pages are reused if it has any; otherwise the whole
                        // set of the requested type is fetched from the service.
                        specificPages = this.ImageViewerView.GetDocumentPages();
                        if (specificPages == null)
                        {
                            specificPages = Main.Instance().OrderService.GetDocumentImagePages(sourceDoc,
                                (int)saveImageType, ImageRequestLocation.Web, 0, 0, "",null);
                        }
                        else
                        {
                            // Only the page currently shown in the viewer is replaced.
                            // PageNumber() is 0-based for the array and + 1 for the service's
                            // sequence. For example, viewer page 0 requests sequence 1.
                            byte[] pureImagePage = null;
                            if (sourceDoc.DocumentImages.Any(t =>
                                t.ImageSequence.GetValueOrDefault() == pageNumber && t.ImageType == ViewerImageType.originalpure.ToString()))
                            {
                                pureImagePage = Main.Instance().OrderService.GetSingleDocumentImagePage(sourceDoc,
                                    ImageViewerView.PageNumber() + 1, (int)DocumentImageType.originalpure,
                                    ImageRequestLocation.Web, 0, 0, "",null);
                                var pureImage = sourceDoc.OriginalPureImages.FirstOrDefault(t =>
                                    t.ImageSequence.GetValueOrDefault() == ImageViewerView.PageNumber() + 1);
                                if (pureImage != null && pureImage.ImageSequence.GetValueOrDefault() == ImageViewerView.PageNumber() + 1)
                                {
                                    // A pure image flagged with a retrieval error is discarded, so
                                    // the page falls back to the requested type below.
                                    if (pureImage.ImageRetrievalError) pureImagePage = null;
                                }
                            }

                            if (pureImagePage != null)
                                specificPages[ImageViewerView.PageNumber()] = pureImagePage;
                            else
                                specificPages[ImageViewerView.PageNumber()] = Main.Instance().OrderService
                                    .GetSingleDocumentImagePage(sourceDoc, ImageViewerView.PageNumber() + 1,
                                        (int)saveImageType, ImageRequestLocation.Web, 0, 0, "",null);
                        }
                    }
                }

                // Without pure-page substitution, an annotation reload reuses the viewer's current
                // pages. Any other load, or a viewer with no pages, fetches the full set from the
                // service.
                if (specificPages == null)
                {
                    docImages = this.ImageViewerView.GetDocumentPages();
                    if (!reloadForAnnotations || docImages == null)
                    {
                        docImages = Main.Instance().OrderService.GetDocumentImagePages(sourceDoc,
                            (int)saveImageType, ImageRequestLocation.Web, 0, 0, "",null);
                    }
                }
                else
                {
                    docImages = specificPages;
                }

                // The bytes are stored against the viewer's ImageType, not saveImageType, so they
                // are filed under the type the viewer is showing.
                sourceDoc.UpdateDocumentImageBytes(docImages, this.ImageViewerView.ImageType.ToString());

                // The viewer's flags and current document are set before LoadDocument so the new
                // pages render with this document's settings.
                this.ImageViewerView.DocRecorded = doc.IsRecorded();
                doc.RedactionRequest = this.RedactionRequest;
                this.ImageViewerView.CurrentDocument = doc;
                this.ImageViewerView.AllowTransferForm = doc.AllowTransferForm;
                this.ImageViewerView.AllowSaveRotate = true;
                this.ImageViewerView.AllowOCR = true;
                this.ImageViewerView.ImageOptionsVisible = true;
                this.ImageViewerView.LoadDocument(docImages, doc.ImagesSaveFormat);
                this.ImageViewerView.ScrollToTop();
                // Stamp buttons depend on the document's type, so they are refreshed after every
                // load.
                this.SetFloatingStampsForPostedDocument();
                // The current image becomes the first page of the viewer's type. The
                // case-insensitive compare is needed because the type is stored as a string.
                CurrentImage = sourceDoc.DocumentImages.Where(x =>
                        x.ImageSequence == 1 && string.Equals(x.ImageType, this.ImageViewerView.ImageType.ToString(), StringComparison.OrdinalIgnoreCase))
                    .FirstOrDefault();
                // Page securities are recomputed after CurrentImage is set.
                SetCurrentPageSecurities();
            }
            catch (Exception ex)
            {

                Main.LogInfo("Index/Verify - GetDocumentImage Excpetion:" + ex.Message, null, doc, null);
                Main.Instance().LogException(ex);
                // A missing image file is reported in the viewer with the clerk file number and is
                // not rethrown. Any other error closes the viewer's document and is rethrown, so
                // the END trace below is not logged.
                if (ex.Message.NullSafeTrim().ToLower().IndexOf("could not find file") > -1)
                {
                    this.ImageViewerView.SetMessage("The system could not find the image for this document" + System.Environment.NewLine + System.Environment.NewLine +
                          "Please contact support so they can fix the image for CFN: " + doc.ClerkFileNumber);
                }
                else
                {
                    this.ImageViewerView.CloseDocument();
                    throw;
                }

            }

            TraceLogging.LogInfo("GetDocumentImage - END", null, doc);
        }

        /// <summary>
        /// Builds the image-quality stamp buttons for the current document's book. The buttons are
        /// cleared when the document has no known document type.
        /// </summary>
        private void SetFloatingStampsForPostedDocument()
        {
            if (CurrentDocument != null && CurrentDocument.Document != null && ImageViewerView != null)
            {
                // A document type of 0, or one missing from DocumentTypesDictionary, counts as
                // having no book type.
                var noBookType = (CurrentDocument.Document?.DocumentTypeId ?? 0) == 0 ||
                  !Main.DocumentTypesDictionary.ContainsKey(CurrentDocument.Document.DocumentTypeId);
                var showForNonBooked = false;
                ImageViewerView.ShowFloatingInAnnotationMode = true;
                if (noBookType)
                {
                    ClearFloatingStampsForImageQuality();
                    return;
                }

                // The document's BookType is the fallback. The code from BooksDictionary is used
                // when the DocType's BookId is found there, with a null BookId looked up as 0.
                var bookTypeCode = CurrentDocument.Document.BookType;
                if (Main.BooksDictionary.ContainsKey(CurrentDocument.Document?.DocType?.BookId ?? 0))
                    bookTypeCode = Main.BooksDictionary[CurrentDocument.Document.DocType.BookId ?? 0].Code;
                // The stamp set is keyed by book code. For example, a book code of ABC gives
                // ABC_ImageQuality.
                var code = $"{bookTypeCode}_ImageQuality";
                // If the viewer already shows stamps for this code, they are kept and not rebuilt.
                if (ImageViewerView?.FloatingStamps?.Code == code) return;
                // showForNonBooked is always false at this point.
                var stamps = ViewModelOrder.GetByTypeCustomStamp(CurrentDocument.Document, code, false,
                    showForNonBooked);
                if (stamps == null || stamps.Count < 0)
                {
                    ClearFloatingStampsForImageQuality();
                }
                else
                    ImageViewerView.FloatingStamps = new StampButtons(stamps, stamp =>
                      {
                          // Clicking a stamp removes any existing floating stamp marks before
                          // adding the new one, so the page holds at most one stamp placed this
                          // way. The stamp is added against the regular image type.
                          var image = stamp.GetImage();
                          ImageViewerView.RemoveFloatingMarks("floatingStamp");
                          ImageViewerView.ViewModel.AddFloatingStamp(image.Image, image.Width, image.Height, image.X,
                              image.Y,
                              (int)DocumentImageType.Regular, "floatingStamp", stamp.Code);
                      },
                      code);
            }
        }

        /// <summary>
        /// Removes the stamp buttons from the viewer; does nothing when no viewer is attached.
        /// </summary>
        private void ClearFloatingStampsForImageQuality()
        {
            if (ImageViewerView == null) return;
            ImageViewerView.FloatingStamps = null;
        }

        /// <summary>
        /// Runs the action on a BackgroundWorker thread. The caller gets control back at once, so
        /// work after this call runs before the action finishes.
        /// </summary>
        private void DispatchAction(Action action)
        {
            var backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += (sender, e) =>
            {
                try
                {
                    action();
                }
                catch (Exception)
                {
                    // The rethrown exception is handed by BackgroundWorker to RunWorkerCompleted
                    // as e.Error.
                    throw;
                }
                finally
                {
                    // This finally runs after the action, whether it succeeded or failed. It
                    // resets IsBusy to false even though the queued actions set it to true as
                    // their last step.
                    this.IsBusy = false;
                    this._gettingNext = false;
                    this.RaisePropertyChanged(() => this.NotHasErrors);
                    // ShowDiffs is marshalled to the UI thread because this code runs on the
                    // worker thread.
                    this.DispatcherInvoke(() => { this.ShowDiffs(this._diffs); });
                    this.FocusRightControl();
                }
            };
            backgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                // A failed action is logged and its message is shown in a message box on the UI
                // thread.
                if (e.Error != null)
                {
                    Main.Instance().LogException(e.Error);
                    this.DispatcherInvoke(() => { MessageBox.Show(e.Error.Message); });
                }
            };
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so the calling worker thread waits until the UI thread
        /// has run the action.
        /// </summary>
        private void DispatcherInvoke(Action action)
        {
            Application.Current.Dispatcher.Invoke(() => { action(); });
        }

        public ImageViewerView ImageViewerView { get; set; }

        /// <summary>
        /// Gets the specified document by the cfn and type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="cfn">The CFN.</param>
        public void GetNextQueueDocumentByCFN(QueueType type, string cfn)
        {

            // The backing field is cleared directly so the previous document is gone before the
            // background fetch starts.
            this._currentDocument = null;
            TraceLogging.LogInfo("GetNextQueueDocumentByCFN - START");
            this.IsBusy = true;
            // The lookup runs in the background. The END trace below is logged right after
            // dispatch, before the document arrives.
            this.DispatchAction(() =>
            {
                this.CurrentDocument = this.GetNextDocumentInQueueByCFN(type, cfn);
                this.IsBusy = true;
            });
            TraceLogging.LogInfo("GetNextQueueDocumentByCFN - END");
        }

        public void OpenQueueItem(Queue q)
        {

            // Clears the previous document and the _openingItem flag, then assigns the given queue
            // item on the background worker so the busy-state and UI refresh steps in
            // DispatchAction still run.
            this._currentDocument = null;
            TraceLogging.LogInfo("OpenQueueItem - START");
            this._openingItem = false;
            this.IsBusy = true;
            this.DispatchAction(() =>
            {
                this.CurrentDocument = q;
                this.IsBusy = true;
               
            });
            TraceLogging.LogInfo("OpenQueueItem - END");
        }
        /// <summary>
        /// Fetches the queue item for a CFN and returns whatever the service gives, including null,
        /// without retrying on null. On exceptions it retries up to
        /// TimeDelay.DefaultNumberofRetries times, so a value of 3 means at most 4 calls.
        /// </summary>
        private Queue GetNextDocumentInQueueByCFN(QueueType type, string cfn)
        {

            var numRetrysPerformed = 0;
            while (true)
            {
                try
                {
                    var queue = Main.Instance().OrderService.GetDocumentInQueueByCFN((int)type, cfn);

                    return queue;
                }
                catch (Exception ex)
                {
                    // Each retry is logged and delayed by ProcessTimeDelay with the retry count.
                    // Once the limit is reached, the last error is wrapped with its message and
                    // thrown.
                    if (numRetrysPerformed < TimeDelay.DefaultNumberofRetries)
                    {
                        TraceLogging.LogInfo("GetNextDocumentInQueueByCFN - Retry iNumRetrysPerformed=" +
                                                  numRetrysPerformed.ToString() + " Exception=" + ex.ToString());
                        numRetrysPerformed++;
                        TimeDelay.ProcessTimeDelay(numRetrysPerformed);
                    }
                    else
                    {
                        throw new Exception("GetNextDocumentInQueueByCFN Failed Due To: " + ex.Message, ex);
                    }
                }
            }
        }
        /// <summary>
        /// Fetches a queue item by its id, using the same retry rule as the CFN lookup.
        /// </summary>
        private Queue GetDocumentInQueueByQueueId(long Id)
        {

            var numRetrysPerformed = 0;
            while (true)
            {
                try
                {
                    // The pending id to open is cleared before every attempt, so it is 0
                    // afterwards whether the fetch succeeds or fails.
                    this._queueItemToOpenId = 0;
                    var queue = Main.Instance().OrderService.GetDocumentByQueueId(Id);
                    return queue;
                }
                catch (Exception ex)
                {
                    if (numRetrysPerformed < TimeDelay.DefaultNumberofRetries)
                    {
                        TraceLogging.LogInfo("GetDocumentInQueueByQueueId - Retry iNumRetrysPerformed=" +
                                                  numRetrysPerformed.ToString() + " Exception=" + ex.ToString());
                        numRetrysPerformed++;
                        TimeDelay.ProcessTimeDelay(numRetrysPerformed);
                    }
                    else
                    {
                        throw new Exception("GetDocumentInQueueByQueueId Failed Due To: " + ex.Message, ex);
                    }
                }
            }
        }
        /// <summary>
        /// Fetches the queue item assigned to an index user, using the same retry rule as the other
        /// lookups.
        /// </summary>
        private Queue GetNextDocumentInQueueByIndexUser(QueueType type, long indexUserId)
        {
            var numRetrysPerformed = 0;
            while (true)
            {
                try
                {
                    var queue = Main.Instance().OrderService.GetDocumentInQueueByIndexUser((int)type, indexUserId);
                    return queue;
                }
                catch (Exception ex)
                {
                    if (numRetrysPerformed < TimeDelay.DefaultNumberofRetries)
                    {
                        TraceLogging.LogInfo("GetNextDocumentInQueueByIndexUser - Retry iNumRetrysPerformed=" +
                                                  numRetrysPerformed.ToString() + " Exception=" + ex.ToString());
                        numRetrysPerformed++;
                        TimeDelay.ProcessTimeDelay(numRetrysPerformed);
                    }
                    else
                    {
                        throw new Exception("GetNextDocumentInQueueByIndexUser Failed Due To: " + ex.Message, ex);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the given location unless it is blank. For a blank location, the Index and
        /// BackPostIndex queues fall back to the selected index location, and the three verify
        /// queues fall back to the selected verify location.
        /// </summary>
        private string GetDocumentLocation(QueueType type, string documentLocation)
        {
            string docLocation = documentLocation;
            if (string.IsNullOrWhiteSpace(documentLocation))
            {
                if ((type == QueueType.Index || type == QueueType.BackPostIndex) &&
                    !string.IsNullOrWhiteSpace(ViewModelProcess._selectedLocationIndex))
                {
                    docLocation = ViewModelProcess._selectedLocationIndex;
                }
                else if ((type == QueueType.Verify || type == QueueType.BackPostVerify || type == QueueType.OldVerify) &&
                         !string.IsNullOrWhiteSpace(ViewModelProcess._selectedLocationVerify))
                {
                    docLocation = ViewModelProcess._selectedLocationVerify;
                }
            }

            // A blank location for any other queue type, or with no saved selection, is returned
            // unchanged.
            return docLocation;
        }

        /// <summary>
        /// Gets the next document in the queue for the specified type and location.
        /// </summary>
        /// <param name="type">The queue type.</param>
        /// <param name="documentLocation">The document's location.</param>
        public void GetNextQueueDocument(QueueType type, string documentLocation)
        {

            // The location is resolved on the calling thread before the background fetch is
            // dispatched.
            this._currentDocument = null;
            TraceLogging.LogInfo("GetNextQueueDocument - START");
            documentLocation = this.GetDocumentLocation(type, documentLocation);
            this.IsBusy = true;
            this.DispatchAction(() =>
            {
                this.CurrentDocument = this.GetNextDocumentInQueue(type, documentLocation);
                this.IsBusy = true;
            });
            TraceLogging.LogInfo("GetNextQueueDocument - END");
        }

        /// <summary>
        /// Fetches the next queue item and checks that it is owned by the logged-in user. A null
        /// result means the queue is empty and is returned without a retry.
        /// </summary>
        private Queue GetNextDocumentInQueue(QueueType type, string documentLocation)
        {
            this._currentDocument = null;
            var numRetrysPerformed = 0;
            while (true)
            {
                try
                {
                    Queue queue = null;
                    // With no indexer id set, the next item is chosen by location, the queue-only
                    // flag and the book number. Otherwise the indexer's assigned item is fetched.
                    if (this._indexerId == 0)
                        queue = Main.Instance().OrderService.GetNextDocumentInQueue((int)type, documentLocation, this._belmeTroQueueOnly, ViewModelProcess.BookNumber);
                    else
                        queue = Main.Instance().OrderService.GetDocumentInQueueByIndexUser((int)type, _indexerId);

                    if (queue == null)
                    {
                        TraceLogging.LogInfo("GetNextQueueDocument - no items found");
                        return null;
                    }

                    TraceLogging.LogInfo("GetNextQueueDocument - OwnerID=" + queue.OwnerId.GetValueOrDefault(), null, queue.Document);
                    // The item is read again by id so its stored owner can be compared with the
                    // owner the service returned.
                    var dbUser = Main<Queue>.GetById(queue.Id);
                    // The owner must equal the active connection's user and the stored record's
                    // owner. A mismatch throws inside the try, so it is caught below and the fetch
                    // is retried until the retry limit.
                    if (queue.OwnerId.GetValueOrDefault() !=
                        Landmark.ServiceAgents.GlobalConnectionSingleton.GetInstance().ActiveConnection.UserID)
                    {
                        TraceLogging.LogInfo("GetNextQueueDocument - OwnerID not equal to connection user");
                        throw new Exception("GetNextDocumentInQueue: Item from queue is not owned by logged in user");
                    }

                    if (queue.OwnerId.GetValueOrDefault() != dbUser.OwnerId.GetValueOrDefault())
                    {
                        TraceLogging.LogInfo("GetNextQueueDocument - OwnerID not equal to db user");
                        throw new Exception("GetNextDocumentInQueue: Item from queue is not owned by user");
                    }

                    return queue;
                }
                catch (Exception ex)
                {
                    // After DefaultNumberofRetries failed retries, the last error, including an
                    // ownership mismatch, is wrapped and thrown to DispatchAction's error
                    // handling.
                    if (numRetrysPerformed < TimeDelay.DefaultNumberofRetries)
                    {
                        TraceLogging.LogInfo("GetNextDocumentInQueue - Retry iNumRetrysPerformed=" +
                                                  numRetrysPerformed.ToString() + " Exception=" + ex.ToString());
                        numRetrysPerformed++;
                        TimeDelay.ProcessTimeDelay(numRetrysPerformed);
                    }
                    else
                    {
                        throw new Exception("GetNextDocumentInQueue Failed Due To: " + ex.Message, ex);
                    }
                }
            }
        }
    }
}
