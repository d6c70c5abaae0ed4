/*
 * Handles image-viewer events for the open document: adding and removing front and back cover
 * pages, confirming and carrying out page deletes, toggling best-copy-possible on a page, printing
 * document details and labels, and placing a no-tax-collected floating stamp on page one. The
 * handlers that receive a viewer GUID ignore events whose GUID is not this view model's viewer.
 * They share CurrentDocument.Document, the index field view model and ImageViewerView, and keep
 * the document's PageCount and the index field view's PageCount in step before asking the viewer
 * to add or drop a page. Stamp calls go through Main.Instance().OrderService, whose returned
 * document replaces CurrentDocument.Document, and GetDocumentImage then reloads the viewer from
 * that document. GetPrinterName falls back to a selection dialog whose choice is saved for later
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using ExpressMath;
using ImageGear.ART;
using Landmark.Application.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Domain.MainModule.Entities.Business;
using Landmark.Domain.MainModule.Entities.Business.Imaging;
using Landmark.Infrastructure.CrossCutting.Utility;
using Landmark.Infrastructure.CrossCutting.Utility.ImageManipulation;
using Landmark.Infrastructure.CrossCutting.Utility.Serializer;
using Landmark.ServiceAgents;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.ViewModels.Orders;
using Microsoft.Practices.Prism.ViewModel;
using Telerik.Windows.Controls;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
    using OSInfo = Landmark.Infrastructure.CrossCutting.Utility.Serializer.OSInfo;
    public partial class ViewModelDocumentProcesses : Landmark.Wpf.Client.ViewModel.ViewModelBase
    {
        #region Event Handlers

        /// <summary>
        /// Reacts to the cover page checkboxes: e.FirstPageChanged picks the front cover, otherwise
        /// the last page, and FirstPageValue or LastPageValue says whether a page is being added or
        /// removed.
        /// </summary>
        public void CoverPage(CoverPageEventArgs e)
        {
            if (e.Guid != ImageViewerGUID) return;
            // When the setting forbids cover page changes here, the flag the index field view
            // reports is negated and written back, reverting the user's toggle, and no page is
            // touched.
            if (!Main.Instance().GetSettingValue.AllowChangeCoverPageInIndexVerify)
            {
                #region Undo Cover Page Action
                // The front and last-page flags are separate fields, so only the one that changed
                // is reverted.
                if (e.FirstPageChanged)
                {
                    IndexField f = MyIndexFieldView.ViewModel.GetIndexField();
                    f.CoverPage = !f.CoverPage;
                    MyIndexFieldView.ViewModel.Doc = f;
                }
                else
                {
                    IndexField i = MyIndexFieldView.ViewModel.GetIndexField();
                    i.CoverPageLastPage = !i.CoverPageLastPage;
                    MyIndexFieldView.ViewModel.Doc = i;
                }
                _messageBoxService.Show("Cannot change CoverPages in this process, open the document in the Transaction or Search Screen instead.", "Cannot Change in this Process");
                FocusRightControl();
                #endregion
            }
            else
            {
                // Filled only on the paths that stamp, from the document's OrderId.
                Order o;
                if (e.FirstPageChanged)
                {
                    if (e.FirstPageValue)
                    {
                        #region Add and Stamp Cover page
                        //this must be done first, because the rest of the code depends on it
                        CurrentDocument.Document.PageCount = CurrentDocument.Document.PageCount + 1;
                        // The index field view keeps its own PageCount, which has to move with the
                        // document's count.
                        MyIndexFieldView.ViewModel.Doc.PageCount++;

                        // The viewer is told first; the event below then records the blank page in
                        // the document at sequence 1 with an Insert action, which shifts the
                        // existing pages up by one.
                        ImageViewerView.CoverPage(true);

                        //the Cover Page is created as the first image. All other images need to be moved over 1.
                        DocumentImageChangedEventHandler(new DocumentImageChangedEventArgs(ImageViewerGUID, 0, 1, SelectImageAction.Insert, Annotation.BlankPage, true, false, false, ImageViewerView.ViewModel.SelectedSaveFormat, false));

                        #region Error handling
                        o = GetOrder(CurrentDocument.Document.OrderId);
                        // After the insert the old first page has sequence 2; it is stamped if not
                        // yet endorsed, or unstamped and stamped again when ReStampImage asks for
                        // it, so the stamp reflects its new position.
                        foreach (DocumentImage di in CurrentDocument.Document.DocumentImages.Where(x => x.ImageSequence == 2))
                        {
                            // Cleared before stamping so the stamp code treats this page as one
                            // whose earlier stamp may be removed.
                            di.ImageWasReplacedSoDoNotTryToRemoveStamp = false;
                            if (!(di.Endorsed ?? false))
                            {
                                CurrentDocument.Document = Main.Instance().OrderService.StampDocumentImage(o, CurrentDocument.Document, 2);
                            }
                            else if ((di.Endorsed ?? false) && di.ReStampImage)
                            {
                                CurrentDocument.Document = Main.Instance().OrderService.RemoveStamp(o, CurrentDocument.Document, 2);
                                CurrentDocument.Document = Main.Instance().OrderService.StampDocumentImage(o, CurrentDocument.Document, 2);
                            }
                        }

                        // Reloads the viewer so it shows the blank cover and the restamped page.
                        GetDocumentImage(CurrentDocument.Document, false);
                        #endregion
                        #endregion
                    }
                    else
                    {//we want to remove the cover page that is already there
                        //this must be done first, because the rest of the code depends on it
                        CurrentDocument.Document.PageCount = CurrentDocument.Document.PageCount - 1;
                        MyIndexFieldView.ViewModel.Doc.PageCount--;
                        #region Remove  Page
                        // Counting non-deleted normal images before and after the viewer call is
                        // how the code learns whether the viewer removed a page; the viewer call
                        // gives no result.
                        var totalpages = CurrentDocument.Document.NormalImages.Where(t => t.Deleted != true).Count();
                        ImageViewerView.CoverPage(false);

                        // Equal counts mean nothing was removed, for example 5 before and 5 after,
                        // so the CoverPage flag is set back on the index field.
                        if (totalpages == CurrentDocument.Document.NormalImages.Where(t => t.Deleted != true).Count()) //no page was deleted so restore the cover page
                        {
                            IndexField f = MyIndexFieldView.ViewModel.GetIndexField();
                            f.CoverPage = true;
                            MyIndexFieldView.ViewModel.Doc = f;
                        }
                        #region Error handling
                        else
                        {
                            o = GetOrder(CurrentDocument.Document.OrderId);
                            // Only recordable documents are restamped, since every remaining page
                            // has moved down one place.
                            if (CurrentDocument.Document.IsARecordableDoc)
                            {
                                foreach (DocumentImage di in CurrentDocument.Document.DocumentImages)
                                {
                                    // Deleted images keep their stamps and are skipped.
                                    if (di.Deleted ?? false) { continue; }
                                    // Pages flagged ReStampImage have any existing endorsement
                                    // removed first, are stamped at their current sequence, and
                                    // have the flag cleared so later passes do not repeat it.
                                    if (di.ReStampImage)
                                    {
                                        if (di.Endorsed ?? false)
                                        {
                                            int seq = di.ImageSequence ?? 0;
                                            CurrentDocument.Document = Main.Instance().OrderService.RemoveStamp(o, CurrentDocument.Document, seq);
                                        }

                                        CurrentDocument.Document = Main.Instance().OrderService.StampDocumentImage(o, CurrentDocument.Document, di.ImageSequence ?? 0);
                                        di.ReStampImage = false;
                                    }
                                    else if (!(di.Endorsed ?? false) || (!(di.Endorsed ?? true)))
                                    {
                                        // The condition is true when Endorsed is false or null, so
                                        // pages never stamped get a first stamp while endorsed
                                        // pages not flagged for restamp are left alone.
                                        CurrentDocument.Document = Main.Instance().OrderService.StampDocumentImage(o, CurrentDocument.Document, di.ImageSequence ?? 0);
                                    }
                                }
                            }
                            //merge all pages together as though there is no cover page
                            //also recount pagecount
                            CurrentDocument.Document.OldPageCount = CurrentDocument.Document.NormalImages.Count;
                            // Setting each page's old sequence and old page count to the current
                            // values makes the current layout the baseline, as if there had never
                            // been a cover page.
                            foreach (DocumentImage di in CurrentDocument.Document.NormalImages)
                            {
                                di.ForceOldImageSequence(di.ImageSequence.GetValueOrDefault());
                                di.OldPageCount = CurrentDocument.Document.NormalImages.Count;
                            }

                            // Reloads the viewer from the restamped document.
                            GetDocumentImage(CurrentDocument.Document, false);
                        }
                        #endregion
                        #endregion
                    }
                }
                else
                {
                    // Last-page cover: LastPageValue true adds a blank back page, false removes
                    // it.
                    if (e.LastPageValue)
                    {
                        #region Add and Stamp last page with Stamp 

                        //this must be done first, because the rest of the code depends on it
                        CurrentDocument.Document.PageCount = CurrentDocument.Document.PageCount + 1;
                        // Kept in step with the document's count, as for the front cover.
                        MyIndexFieldView.ViewModel.Doc.PageCount++;

                        ImageViewerView.CoverPageLastPage(true);

                        // The blank page is appended after the last normal image, for example at
                        // sequence 4 when there are 3 normal images; no restamp pass is run here.
                        DocumentImageChangedEventHandler(new DocumentImageChangedEventArgs(ImageViewerGUID, 0, CurrentDocument.Document.NormalImages.Count + 1, SelectImageAction.Append, Annotation.BlankPage, true, false, false, ImageViewerView.ViewModel.SelectedSaveFormat, false));
                        #endregion
                    }
                    else
                    {
                        //this must be done first, because the rest of the code depends on it
                        CurrentDocument.Document.PageCount = CurrentDocument.Document.PageCount - 1;
                        // Decremented before the viewer call, as on the front-cover path.
                        MyIndexFieldView.ViewModel.Doc.PageCount--;

                        #region Remove last page
                        // Same before and after count as the front cover: the viewer call returns
                        // nothing, so the count shows whether a page went away.
                        var totalpages = CurrentDocument.Document.NormalImages.Where(t => t.Deleted != true).Count();
                        ImageViewerView.CoverPageLastPage(false);

                        // When no page was removed, CoverPageLastPage is set back on so the
                        // checkbox matches the document.
                        if (totalpages == CurrentDocument.Document.NormalImages.Where(t => t.Deleted != true).Count()) //no page was deleted so restore the cover page
                        {
                            IndexField f = MyIndexFieldView.ViewModel.GetIndexField();
                            f.CoverPageLastPage = true;
                            MyIndexFieldView.ViewModel.Doc = f;
                        }
                        #endregion
                    }
                }
            }
        }

        /// <summary>
        /// Runs the delete action when the document is not recorded
        /// or when the override for deleting after recording is granted.
        /// </summary>
        public void BeforeDeletePageHandler(BeforeDeletePageEventArgs e)
        {
            // Nothing runs unless a document is loaded, the event is for this viewer and there is
            // a continuation to call.
            if (CurrentDocument != null && CurrentDocument.Document != null && e != null && ImageViewerGUID == e.ViewerGUID && e.ActionAfter != null)
            {
                // only to display the dialog box if the document is not recorded or the override on reason is we want to display the dialog box.
                if (!CurrentDocument.Document.IsRecorded() || ViewModelOverride.GetOverride(e.DeleteOption + " Page Reason", "DeletePageAfterRecording", CurrentDocument.Document.OrderId, 0))
                {
                    // Because of the short-circuit, the override prompt is shown only for recorded
                    // documents, and its reason text is e.DeleteOption followed by " Page Reason";
                    // refusing the override skips the delete entirely.
                    e.ActionAfter();
                }
            }
        }

        /// <summary>
        /// Carries out a page delete from the viewer, offering a permanent delete when the order is
        /// posted and the user holds the right, then moves the viewer to a nearby page.
        /// </summary>
        public void DeletePageHandler(DeletePageEventArgs e)
        {
            if (e == null ||
                ImageViewerView == null ||
                e.ViewerGUID != ImageViewerView.GUID) return;

            if (CurrentDocument == null ||
                CurrentDocument.Document == null) return;

            // Documents whose Id is not positive are skipped.
            if (CurrentDocument.Document.Id <= 0) return;

            bool isOverride = true;

            if (CurrentDocument != null)
            {
                // The delete arguments carry the page sequence, save preferences from settings,
                // image type, the cover page flag and the document itself; isOverride is always
                // true here.
                var args = new DocDeletePageEventArgs(e.PageSequence, new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs), (DocumentImageType)e.ImageType, isOverride, CurrentDocument.Document, false, e.IsCoverPage);

                // Endorsement info is built only when the document type is found; a type with no
                // BookId passes a null book.
                DocumentType docType = Main.GetDocumentTypeByID(CurrentDocument.Document.DocumentTypeId);

                args.DeleteAll = e.DeleteAll;

                if (docType != null)
                {
                    Book book = docType.BookId.HasValue ? Main.GetBookByID(docType.BookId.Value) : null;
                    args.CreateEndorsementInfo(Main.Endorsements.ToList(), book, docType);
                }

                // The three-way prompt appears only when the current image is not already deleted,
                // the order is posted and the user has DeletePagePermanently; otherwise the
                // standard delete runs with no prompt.
                if ((CurrentImage == null ||
                    CurrentImage.Deleted != true) &&
                    args.OrderIsPosted && HasPermission(RightConstants.DeletePagePermanently.ToString()))
                {
                    string whichPage = "this Page";
                    string multiplePages = "";
                    // Wording switches to plural when the event deletes all pages.
                    if (e.DeleteAll)
                    {
                        whichPage = "these Pages";
                        multiplePages = "s";
                    }

                    switch (_messageBoxService.Show("Do you want to Permanently Delete " +
                        whichPage +
                            "?" +
                            "\n\nClick 'Yes' to Permanently Delete" +
                            "\n(If you haven't exported the image" + multiplePages + " for backup, please cancel, perform the backup, then delete)" +
                        "\n\nClick 'No' to perform standard delete" +
                            "\n(This can be un-done using Restore Page option)" +
                        "\n\nClick Cancel to not Delete",
                        "Delete Option",
                        GenericMessageBoxButton.YesNoCancel))
                    {
                        case GenericMessageBoxResult.Yes:
                            // Clearing OrderIsPosted is how a permanent delete is passed to
                            // DeletePage; No leaves it set and falls through to the standard
                            // delete.
                            args.OrderIsPosted = false;
                            break;
                        case GenericMessageBoxResult.Cancel:
                            // Cancel reloads the images, returns to the page that was being
                            // deleted, with PageSequence taken as one-based, and leaves without
                            // deleting.
                            GetDocumentImage(CurrentDocument.Document, false);
                            ImageViewerView.NavigateToPage(e.PageSequence - 1);
                            return;
                        default:
                            // no action.
                            break;
                    }
                }

                CurrentDocument.Document.DeletePage(args);

                // Only a change to the last page forces a reload of the images here.
                if (e.LastPageChanged) GetDocumentImage(CurrentDocument.Document, false);

                // Navigation goes to the zero-based index PageSequence - 1 while enough normal
                // images remain, for example deleting page 2 of 4 leaves 3 and shows index 1;
                // otherwise it falls back to the first page when any are left.
                if (CurrentDocument.Document.DocumentImagesCount(DocumentImageType.Normal) >= e.PageSequence - 1)
                    ImageViewerView.NavigateToPage(e.PageSequence - 1);
                else if (CurrentDocument.Document.DocumentImagesCount(DocumentImageType.Normal) > 0)
                    ImageViewerView.NavigateToPage(0);

                // The event args are disposed here, after their values have been read for the
                // delete and navigation.
                e.Dispose();
                UpdatePageCount();
            }
        }

        /// <summary>
        /// Checks the named right for the user currently logged in.
        /// </summary>
        public static bool HasPermission(string rightName)
        {
            return Main.DoesHavePermission(rightName, Main.Instance().CurrentLoggedInUserID());
        }

        /// <summary>
        /// pgSequence is a position in the DocumentImages list, not an ImageSequence value.
        /// </summary>
        private void ToggleBestCopyPossibleHandler(int pgSequence)
        {
            var di = CurrentDoc.DocumentImages[pgSequence];

            // The negation keeps null, so the flag goes null to true, true to false and false to
            // true.
            di.BestCopyPossible = !CurrentDoc.DocumentImages[pgSequence].BestCopyPossible ?? true;
            // PageQC mirrors the new best-copy flag, and the bad QC reason is cleared whichever
            // way it flips.
            CurrentDoc.DocumentImages[pgSequence].PageQC = CurrentDoc.DocumentImages[pgSequence].BestCopyPossible;
            CurrentDoc.DocumentImages[pgSequence].BadQCReason = null;
        }

        private void PrintDocumentDetails(string value)
        {
            if (CurrentDocument == null) return;
            // Prints only when the request names this view model's viewer.
            if (ImageViewerGUID == value)
            {
                Landmark.Wpf.Client.Main.PrintDoumentDetails(CurrentDocument.Document);
            }
        }

        private string ShowPrinterSelectDialog(PrinterTypes type)
        {
            string answer = string.Empty;
            // The dialog view comes from the service locator, and the view model closes it through
            // RequestClose with a true result.
            IModalWindow view = SimpleServiceLocator.Instance.Get<IModalWindow>(DialogConstants.SelectPrinterDialog);

            var vm = new ViewModelSelectPrinter(type);
            vm.RequestClose += () =>
            {
                view.DialogResult = true;
                view.Close();
            };
            // answer is filled only inside the callback and only when the dialog closed with a
            // true result, so any other close returns the empty string.
            _modalDialogService.ShowDialog(view, vm, p =>
            {
                if (view.DialogResult.HasValue && view.DialogResult.Value)
                {
                    answer = p.Result;
                }
            });
            // An empty answer means the user cancelled, and nothing is saved as a preference; a
            // choice is saved under the key Main.GetPrinterName reads.
            if (answer.Length > 0)
                Landmark.Wpf.Client.Main.SavePrinterName(type, answer);

            return answer;
        }

        /// <summary>
        /// Returns the saved printer for the type, ImageStream by default, and asks the user only
        /// when nothing usable is saved.
        /// </summary>
        public string GetPrinterName(PrinterTypes type = PrinterTypes.ImageStream)
        {
            string printer = Landmark.Wpf.Client.Main.GetPrinterName(type);
            // A blank or whitespace-only saved name counts as none.
            if (printer == null || printer.Trim().Length == 0)
            {
                //prompt a printer selector to be used
                printer = ShowPrinterSelectDialog(type);
            }

            return printer;
        }

        /// <summary>
        /// This method will print the Label file for document.
        /// </summary>
        public void PrintLabelForDocument(PrintLabelParam param)
        {
            var guid = param.GUID;
            // Requests for other viewers are ignored.
            if (ImageViewerGUID == guid)
            {
                // The printer is resolved before the document check, so the selection dialog can
                // appear even when no document is selected.
                string printer = GetPrinterName();

                if (string.IsNullOrWhiteSpace(printer))
                {
                    _messageBoxService.Show("No printer selected.", "No Printer Selected", GenericMessageBoxButton.Ok);
                }
                else if (CurrentDoc == null)
                {
                    _messageBoxService.Show("No document selected.", "No Document Selected", GenericMessageBoxButton.Ok);
                }
                else ViewModelOrder.PrintDocumentLabel(CurrentDoc.Order, CurrentDoc, printer, _messageBoxService, false, param.TransferForm, param.AnnotationPostfixText, false, false, false);

                return;
            }
        }

        /// <summary>
        /// Places a floating 'notaxcollected' stamp on page one and returns true when at least one
        /// stamp was added; any other page, a missing first image, a missing endorsement, an
        /// existing mark or a failed tax check returns false.
        /// </summary>
        private bool AddNoTaxCollectedFloatingEndorsement(Document doc, int pageNo, bool posting = false)
        {
            string docSpecificEndorsement;
            var result = false;
            // A page number of zero or less is treated as page one, which is the only page the
            // rest of the method acts on.
            if (pageNo <= 0) pageNo = 1;
            if (pageNo == 1)
            {
                var docImage = doc.NormalImages.FirstOrDefault(x => x.ImageSequence.GetValueOrDefault() == pageNo);

                if (docImage == null) return false;

                // Endorsements are matched on code case-insensitively, and each match becomes its
                // own floating stamp.
                var endorsements = Main.Endorsements.Where(x => (x.Code.ToLower() == "notaxcollected".ToLower()));

                if (endorsements == null || endorsements.Count() == 0) return false;

                // This marker tags the floating stamp, and finding it in a mark's UserData or in
                // the page annotations identifies a stamp placed earlier.
                docSpecificEndorsement = $"{"notaxcollected"}";

                //see if we already have a stamp.
                try
                {
                    ImGearARTPage page = ImageViewerView.ViewModel.GetArtPage(pageNo);
                    if (page != null)
                    {
                        // A mark whose UserData equals the marker means page one is already
                        // stamped, so nothing is added twice.
                        foreach (ImGearARTMark am in page)
                        {
                            if (Convert.ToString(am.UserData) == docSpecificEndorsement)
                            {
                                return false;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failure while reading the marks stops only debug builds; release builds
                    // carry on as if no stamp were found.
                    Debug.Assert(false, ex.Message);
                }

                // The tax fields are the document type's fields whose prompt contains "tax", in
                // any case, and the document check on them decides whether no tax was collected.
                DocumentTypeField[] taxFields = Main.DocumentTypeFields.Where(x => x.DocumentTypeId == doc.DocumentTypeId && x.Prompt.ToLower().Contains("tax")).ToArray();

                if (doc.IsBitField9TrueForNoTaxFee(taxFields) == false)
                {
                    return false;
                }

                // Because && binds before ||, the stamp is added when page one's PageQC is false
                // or null, or always when posting.
                if (docImage != null && !docImage.PageQC.GetValueOrDefault() || posting)
                {
                    Order order = GetOrderForStamp(CurrentDocument.Document.OrderId);
                    // The stamp type depends on the page count and on this page's sequence.
                    EndorsementStampType stampType = Document.GetStampType(doc.NormalImages.Count, docImage.ImageSequence.GetValueOrDefault());
                    EndorsementStamp stamp = Main.Instance().OrderService.GetClerkStamp(order, doc, docImage, stampType, null, null, true);
                    SortedList<string, string> stampProps = stamp.CreateStampSettings((SaveFormat)docImage.SaveFormat.GetValueOrDefault(), Main.Instance().GetSettingValue, false);

                    foreach (Endorsement endorsement in endorsements)
                    {
                        // Each endorsement's text replaces the Text entry of the clerk stamp
                        // settings before the stamp image is drawn.
                        stampProps["Text"] = endorsement.EndorsementText;
                        // this code was added to show an actual logo instead of just a 'BMP' file 
                        if (endorsement.EndorsementText.ToLower().EndsWith(".bmp"))
                        {
                            // Text ending in .bmp is a file name relative to the application
                            // folder, and the file's bitmap is sent as base64 in Text; a missing
                            // file puts an error message with the full path in its place.
                            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, endorsement.EndorsementText);
                            if (!File.Exists(path))
                            {
                                stampProps["Text"] = $"Error:  File Not Found.  {path}";
                            }
                            else
                            {
                                Bitmap bmp = new Bitmap(path);
                                using (MemoryStream ms = new MemoryStream())
                                {
                                    bmp.Save(ms, ImageFormat.Bmp);
                                    stampProps["Text"] = Convert.ToBase64String(ms.ToArray());
                                }
                            }
                        }

                        // create stamp image
                        StampImage stampImage = AnnotateStamp.GetStampImage(docImage.TempImageBytes, stampProps);
                        // I need to make sure we have space for the 'NoTaxCollected' endorsement, so I will make it large enough to fit.
                        var iWidth = stampImage.Width + 300;
                        // The drawn size is padded by 300 wide and 50 high, so a 200 by 100 stamp
                        // image is placed as 500 by 150 at the top-left corner unless a saved
                        // position is found.
                        var iHeight = stampImage.Height + 50;
                        int x = 0;
                        int y = 0;

                        // Set before placement, so any pass through this loop makes the method
                        // return true.
                        result = true;
                        //get position and size of the existing floating stamp.
                        List<string> annots = doc.GetAnnotations();
                        // Annotations are indexed by page, so page one is entry zero; when it
                        // holds the marker, the saved stamp's width, height, left and top replace
                        // the defaults and the stamp keeps its earlier place and size.
                        if (annots.Count() >= pageNo && annots[pageNo - 1] != null && annots[pageNo - 1].Contains(docSpecificEndorsement))
                        {
                            AnnotationStamps a = AnnotationStamps.LoadXML(annots[pageNo - 1]);
                            AnnotationStamp xyz = a.Items.FirstOrDefault(s => s.Type == docSpecificEndorsement);
                            if (xyz != null)
                            {
                                iWidth = xyz.Width;
                                iHeight = xyz.Height;
                                x = xyz.Left;
                                y = xyz.Top;
                            }
                        }

                        // The floating stamp is added to page one of the viewer tagged with the
                        // marker, which the mark check above matches on later calls.
                        ImageViewerView.ViewModel.AddFloatingStamp(stampImage.Image, iWidth, iHeight, x, y, 1, pageNo, docSpecificEndorsement, null, false);
                    }
                }
            }

            return (result);
        }
        #endregion
    }
}
