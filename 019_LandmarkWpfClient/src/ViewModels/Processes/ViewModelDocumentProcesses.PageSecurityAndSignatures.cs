/*
 * Handles page-level work for the document image viewer: clerk stamp removal, page security
 * display, hide-from-web, signature and legal page flags, redaction status and saving annotations.
 * Handlers such as PageHasChanged and AnnotateImage first check that the event's viewer GUID
 * matches the open ImageViewerView, so events from other viewers are ignored. The viewer counts
 * pages from zero while DocumentImage.ImageSequence counts from one, so the code adds one when
 * reading the viewer's page and subtracts one when navigating. Flag toggles change the in-memory
 * images and then call SetHiddenText, which pushes the current image's labels and flags into the
 * viewer's view model. Stamp removal and annotation hand work to the order service or the
 * document, then reload the image and navigate back to the same page.
 */
using Landmark.Application.MainModule;
using Landmark.Domain.MainModule.Entities;
using Landmark.Wpf.Client;
using Landmark.Wpf.Client.Events;
using Landmark.Wpf.Client.ImageViewer;
using Landmark.Wpf.Client.ViewModel;
using Landmark.Wpf.Client.Views.Index;
using System;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Landmark.Wpf.Client.ViewModels.Processes
{
    public partial class ViewModelDocumentProcesses : ViewModelBase
    {
        /// <summary>
        /// WPF grid width string: "*" lets this column share the remaining space while the image
        /// window is open, and "Auto" sizes it to its content otherwise.
        /// </summary>
        public string OtherControlGridWidth
        {
            get
            {
                return _imageWindowOpen ? "*" : "Auto";
            }
        }

        /// <summary>
        /// Returns an empty string when no viewer is open, otherwise the open viewer's GUID; the
        /// event handlers compare this with the GUID carried by incoming events.
        /// </summary>
        public string ImageViewerGUID
        {
            get
            {
                if (ImageViewerView == null)
                    return string.Empty;
                else
                    return ImageViewerView.GUID;
            }
        }

        /// <summary>
        /// The callback runs whenever the GUID matches, even if RemoveClerkStamp stopped early
        /// because the page has a floating stamp or the user answered No.
        /// </summary>
        public void RemoveClerkStampWithActionEvent(RemoveClerkStampWithActionEventArgs e)
        {
            if (ImageViewerGUID == e.Guid)
            {
                RemoveClerkStamp(e.Guid);
                e.ActionToTake(null);
            }
        }

        private bool IsFloatingStampPage()
        {
            if (CurrentDocument != null && CurrentDocument.Document != null && CurrentImage != null)
            {
                Order order = null;
                // The stamp type is worked out from the number of normal images and the current
                // image's position, with a null sequence treated as 0.
                EndorsementStampType stampType = Landmark.Domain.MainModule.Entities.Document.GetStampType(CurrentDocument.Document.NormalImages.Count, CurrentImage.ImageSequence ?? 0);
                EndorsementStamp stamp = Main.Instance().OrderService.GetClerkStamp(order
                                                                                    , CurrentDocument.Document
                                                                                    , CurrentImage
                                                                                    , stampType, null, null);
                // The == comparison is ordinal and case-sensitive, so only the exact value
                // "FLOATING" counts as a floating stamp.
                return stamp.PageSideToApplyAnnotation == "FLOATING";
            }
            return false;
        }

        /// <summary>
        /// Removes the clerk stamp from the page the viewer shows. If the page has a floating
        /// stamp, the user gets a message and nothing is removed. Otherwise the image at sequence
        /// page+1 is found, the user is asked to confirm unless the image is already endorsed, the
        /// service removes the stamp, and the viewer is reloaded on the same page.
        /// </summary>
        public void RemoveClerkStamp(string viewerGUID)
        {
            if (ImageViewerView is null || viewerGUID != ImageViewerView.GUID)
                return;

            if (CurrentDocument is null || CurrentDocument.Document is null)
                return;

            if (IsFloatingStampPage())
            {
                _messageBoxService.Show("Current page has a floating stamp, so it cannot be removed once it has been burned in."
                                       , "Floating Stamp");
            }
            else
            {
                var document = CurrentDocument.Document;
                if (document != null)
                {
                    var currentpage = ImageViewerView.PageNumber();
                    // Viewer page 0 maps to ImageSequence 1. The FirstOrDefault predicate already
                    // requires that sequence, so the check on the next line only adds the null
                    // test.
                    var image = CurrentDocument.Document.DocumentImages.OrderBy(t => t.ImageSequence).FirstOrDefault(t => t.ImageSequence == currentpage + 1);
                    // Confirmation is asked only for images whose Endorsed flag is false or null;
                    // an endorsed image skips the prompt and goes straight to removal.
                    if (image != null && image.ImageSequence == currentpage + 1)
                        if (!(image.Endorsed ?? false))
                            if (_messageBoxService.Show("Are you sure you want to remove the clerk stamp for this image?", "Confirm Clerk Stamp Removal", GenericMessageBoxButton.YesNo) == GenericMessageBoxResult.No)
                                return;

                    // Stops when no image has the current sequence. This can only be reached
                    // without a prompt, because a found image either was confirmed or was
                    // endorsed.
                    if (image == null)
                        return;

                    Order stampOrder = GetOrderForStamp(document.OrderId);
                    // AllowRemoveStamp is raised on every image at this sequence, of any image
                    // type, only for the duration of the RemoveStamp call, and it is lowered again
                    // right after the call.
                    foreach (DocumentImage image1 in CurrentDocument.Document.DocumentImages.Where(t => t.ImageSequence == currentpage + 1))
                        image1.AllowRemoveStamp = true;

                    // The service returns the document to use from here on; it, not the earlier
                    // instance, is what gets reloaded below.
                    document = Main.Instance().OrderService.RemoveStamp(stampOrder, document, image.ImageSequence ?? 0);

                    foreach (DocumentImage image2 in CurrentDocument.Document.DocumentImages.Where(t => t.ImageSequence == currentpage+1))
                        image2.AllowRemoveStamp = false;

                    GetDocumentImage(document, false);
                    // Returns the viewer to the zero-based page the user was on before the reload.
                    ImageViewerView.NavigateToPage(currentpage);
                }
            }
        }


        private Order GetOrder(long orderId)
        {
            // Fetches the order again only when nothing is cached yet or the cached order has a
            // different id; otherwise the cached instance is returned.
            if (_parentOrder == null || _parentOrder.Id != orderId)
                _parentOrder = Main.Instance().OrderService.GetOrder(orderId);
            return _parentOrder;
        }

        /// <summary>
        /// Cached separately from GetOrder because this one is loaded with documents and belmeTro
        /// participants, which stamp removal needs.
        /// </summary>
        private Order GetOrderForStamp(long orderId)
        {
            // Same caching rule as GetOrder, but kept in its own field so that the two differently
            // loaded orders never replace each other.
            if (_stampOrder == null || _stampOrder.Id != orderId)
                _stampOrder = Main.Instance().OrderService.ByIdWithDocsAndbelmeTroParticipants(orderId);
            return _stampOrder;
        }

        /// <summary>
        /// Swaps names in the index field view, then flips each document name's NameType between 0
        /// and 1 to match. A null NameType counts as 0 and becomes 1; any other value is left
        /// alone.
        /// </summary>
        public void SwapNames()
        {
            if (MyIndexFieldView != null)
            {
                MyIndexFieldView.ViewModel.SwapNames();

                foreach (DocumentName n in _currentDocument.Document.DocumentNames)
                {
                    if ((n.NameType ?? 0) == 0) n.NameType = 1;
                    else if ((n.NameType ?? 0) == 1) n.NameType = 0;
                }

                // Raised so that bindings on CurrentDocument pick up the changed name types.
                RaisePropertyChanged(() => CurrentDocument);
            }
        }
        public void CopyNames()
        {
            if (MyIndexFieldView != null)
            {
                MyIndexFieldView.ViewModel.CopyNames();
                RaisePropertyChanged(() => CurrentDocument);
            }
        }


        /// <summary>
        /// Tracks the image that the viewer has moved to. The image must match both the new
        /// sequence and the viewer's image type, compared by enum name without regard to case, so a
        /// transfer form page picks the transfer form image and not the normal image with the same
        /// sequence.
        /// </summary>
        private void PageHasChanged(PageChangedEventArgs e)
        {
            if (e != null && ImageViewerView != null && e.ViewerGUID == ImageViewerView.GUID)//check if this is who we need as viewer could be closing
                if (CurrentDocument != null && CurrentDocument.Document != null)
                {
                    // If no image matches, CurrentImage becomes null and SetCurrentPageSecurities
                    // does nothing. The setter's side effects run before the securities are set.
                    CurrentImage = CurrentDocument.Document.DocumentImages.Where(x => x.ImageSequence == e.NewPageImageSequence
                                                                         && string.Equals(x.ImageType, ImageViewerView.ImageType.ToString(), StringComparison.OrdinalIgnoreCase)).FirstOrDefault();

                    SetCurrentPageSecurities();
                }
        }

        private void SetCurrentPageSecurities()
        {
            if (CurrentImage != null)
            {
                ImageViewerView dropViewerView = ImageViewerView;
                // At most one of the three page security selections is true, depending on the
                // image's own security value.
                dropViewerView.NormalPageSecuritySelected = CurrentImage.DocImageSecurity == DocumentImageSecurity.Normal;
                dropViewerView.ExpungedPageSecuritySelected = CurrentImage.DocImageSecurity == DocumentImageSecurity.Expunged;
                dropViewerView.SealedPageSecuritySelected = CurrentImage.DocImageSecurity == DocumentImageSecurity.Sealed;
                // Page security controls are offered only when the document as a whole has Normal
                // security.
                dropViewerView.ShowPageSecurity = CurrentDocument.Document.DocSecurity == DocumentSecurity.Normal;
            }
        }

        public void UpdateHideDocumentFromWebEventListener(HidePageFromWebChangedEventArgs e)
        {
            if (e != null && ImageViewerView != null && e.ViewerGUID == ImageViewerView.GUID)
            {
                if (CurrentDocument != null)
                {
                    // "all" makes UpdateCurrentDocumentHidePageFromWeb flip every
                    // non-transfer-form image instead of only the current page.
                    UpdateCurrentDocumentHidePageFromWeb("all");
                }
            }
        }

        public void ChangeRedactStatusEventArgsListener(ChangeRedactStatusEventArgs e)
        {
            if (ImageViewerGUID == e.ViewerGUID)
            {
                if (CurrentDocument != null && CurrentDocument.Document != null)
                {
                    // Both transfer form viewer types write the transfer form's redact status;
                    // every other image type writes the document's main RedactStatus.
                    if (e.ImageType == ViewerImageType.transferform ||
                        e.ImageType == ViewerImageType.originaltransferform)
                        CurrentDocument.Document.TransferFormRedactStatus = e.Value;
                    else
                        CurrentDocument.Document.RedactStatus = e.Value;
                }
            }
        }

        public void UpdateHidePageFromWebEventListener(HidePageFromWebChangedEventArgs e)
        {
            if (e != null && ImageViewerView != null && e.ViewerGUID == ImageViewerView.GUID)
            {
                if (CurrentDocument != null)
                {
                    // Any value other than "all" flips only the page currently shown.
                    UpdateCurrentDocumentHidePageFromWeb("current");
                }
            }
        }

        /// <summary>
        /// A null HideFromWeb is first treated as false and then inverted. In "all" mode each image
        /// is flipped on its own, so pages with mixed values stay mixed: pages hidden true,false
        /// become false,true.
        /// </summary>
        private void UpdateCurrentDocumentHidePageFromWeb(string p)
        {
            if (CurrentDocument != null && ImageViewerView != null && CurrentDocument.Document != null)
            {
                if (p == "all") //toggle all - idea is that if you choose any page to be hidden you will be toggling all your document display
                {
                    foreach (DocumentImage image in CurrentDocument.Document.DocumentImages.Where(t => t.IsNOTTransferForm))
                    {
                        image.HideFromWeb = image.HideFromWeb ?? false;
                        image.HideFromWeb = image.HideFromWeb = !image.HideFromWeb;
                    }
                }
                else
                {
                    foreach (DocumentImage image in CurrentDocument.Document.DocumentImages.Where(t => t.IsNOTTransferForm))
                    {
                        // Compares the one-based image sequence with the zero-based viewer page
                        // plus one.
                        if ((image.ImageSequence ?? 0) == ImageViewerView.PageNumber() + 1)
                        {
                            image.HideFromWeb = image.HideFromWeb ?? false;
                            image.HideFromWeb = image.HideFromWeb = !image.HideFromWeb;
                        }
                    }
                }
            }

            // Runs even when the guard above fails, so the viewer labels are refreshed in every
            // case.
            SetHiddenText();
        }

        public ICommand UpdateSignaturePageCommand
        {
            // A new DelegateCommand is built each time the property is read.
            get { return new DelegateCommand(UpdateSignaturePage); }
        }

        private void UpdateSignaturePage() { UpdateSignaturePage(null); }
        /// <summary>
        /// The event argument is not read. The method flips SignaturePage on every image of any
        /// type at the current sequence, treating null as false before inverting.
        /// </summary>
        private void UpdateSignaturePage(SignatureChangedEventArgs e)
        {
            if (CurrentDocument != null && ImageViewerView != null && CurrentDocument.Document != null)
            {
                foreach (DocumentImage image in CurrentDocument.Document.DocumentImages)
                {
                    if ((image.ImageSequence ?? 0) == ImageViewerView.PageNumber() + 1)
                    {
                        image.SignaturePage = image.SignaturePage ?? false;
                        image.SignaturePage = image.SignaturePage = !image.SignaturePage;
                    }
                }
            }
            SetHiddenText();
        }


        public ICommand NextSignaturePageCommand
        {
            // The command can run only while at least one normal image is flagged as a signature
            // page.
            get { return new DelegateCommand(NextSignaturePage, SignatureExists); }
        }
        public bool SignatureVisible
        {
            get { return SignatureExists(); }
        }
        /// <summary>
        /// Only NormalImages are checked, so signature flags on other image types do not make the
        /// navigation buttons visible.
        /// </summary>
        public bool SignatureExists()
        {
            if (CurrentDocument == null || CurrentDocument.Document == null) return false;
            else
            {
                foreach (DocumentImage img in CurrentDocument.Document.NormalImages)
                {
                    if (img.SignaturePage == true) return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Goes to the next signature page after the current one and wraps to the first one when
        /// none follows. For example, viewer page 4 gives page 5; if only sequences 2 and 3 are
        /// flagged, the first loop finds nothing and the second navigates to index 1.
        /// </summary>
        private void NextSignaturePage()
        {
            if (CurrentDocument == null || CurrentDocument.Document == null) return;

            int page = ImageViewerView.PageNumber() + 1;
            foreach (DocumentImage img in CurrentDocument.Document.NormalImages
                .OrderBy(t => t.ImageSequence).Where(t => t.ImageSequence > page))
            {
                if (img.SignaturePage == true)
                {
                    // Converts the one-based sequence back to the viewer's zero-based page number.
                    ImageViewerView.NavigateToPage(img.ImageSequence.Value - 1);
                    return;
                }
            }

            // Wrap-around search from the start. If the current page is the only flagged page,
            // navigation lands back on it.
            foreach (DocumentImage img in CurrentDocument.Document.NormalImages.OrderBy(t => t.ImageSequence))
            {
                if (img.SignaturePage == true)
                {
                    ImageViewerView.NavigateToPage((img.ImageSequence ?? 0) - 1);
                    break;
                }
            }
        }

        public ICommand UpdateLegalPageCommand
        {
            get { return new DelegateCommand(UpdateLegalPage); }
        }

        private void UpdateLegalPage() { UpdateLegalPage(null); }
        /// <summary>
        /// Same toggle as UpdateSignaturePage, but for LegalPage: the event argument is ignored and
        /// every image at the current sequence is flipped, with null treated as false.
        /// </summary>
        private void UpdateLegalPage(LegalPageChangedEventArgs e)
        {
            if (CurrentDocument != null && ImageViewerView != null && CurrentDocument.Document != null)
            {
                foreach (DocumentImage image in CurrentDocument.Document.DocumentImages)
                {
                    if ((image.ImageSequence ?? 0) == ImageViewerView.PageNumber() + 1)
                    {
                        image.LegalPage = image.LegalPage ?? false;
                        image.LegalPage = image.LegalPage = !image.LegalPage;
                    }
                }
            }
            SetHiddenText();
        }


        public ICommand NextLegalPageCommand
        {
            // Enabled only while some normal image is flagged as a legal page.
            get { return new DelegateCommand(NextLegalPage, LegalExists); }
        }
        public bool LegalVisible
        {
            get { return LegalExists(); }
        }
        /// <summary>
        /// Like SignatureExists, this looks only at NormalImages.
        /// </summary>
        public bool LegalExists()
        {
            if (CurrentDocument == null || CurrentDocument.Document == null) return false;
            else
            {
                foreach (DocumentImage img in CurrentDocument.Document.NormalImages)
                {
                    if (img.LegalPage == true) return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Same forward search with wrap-around as NextSignaturePage, using the LegalPage flag; the
        /// current page itself is never chosen by the first loop.
        /// </summary>
        private void NextLegalPage()
        {
            if (CurrentDocument == null || CurrentDocument.Document == null) return;

            int page = ImageViewerView.PageNumber() + 1;
            foreach (DocumentImage img in CurrentDocument.Document.NormalImages
                .OrderBy(t => t.ImageSequence).Where(t => t.ImageSequence > page))
            {
                if (img.LegalPage == true)
                {
                    ImageViewerView.NavigateToPage(img.ImageSequence.Value - 1);
                    return;
                }
            }

            foreach (DocumentImage img in CurrentDocument.Document.NormalImages.OrderBy(t => t.ImageSequence))
            {
                if (img.LegalPage == true)
                {
                    ImageViewerView.NavigateToPage((img.ImageSequence ?? 0) - 1);
                    break;
                }
            }
        }


        /// <summary>
        /// Builds the four status labels from CurrentImage, each one empty when its condition is
        /// false or there is no image. It then copies them and the signature and legal flags into
        /// the viewer's view model when the DataContext is a ViewModelImageViewer.
        /// </summary>
        public void SetHiddenText()
        {
            string HiddenText = string.Empty;

            if (CurrentImage != null && (CurrentImage.HideFromWeb ?? false))
            {
                HiddenText = "Image is hidden from web";
            }

            string BestCopyText = "";
            if (CurrentImage != null && (CurrentImage.BestCopyPossible ?? false))
            {
                BestCopyText = "Best Copy Possible";
            }

            string TransferFormText = "";
            if (CurrentImage != null && (CurrentImage.IsTransferForm))
            {
                TransferFormText = "Transfer Form";
            }

            string OriginalText = "";
            if (CurrentImage != null && (CurrentImage.IsOriginalImage))
            {
                OriginalText = "Original Image";
            }

            if (ImageViewerView != null)
            {
                var vm = ImageViewerView.DataContext as ViewModelImageViewer;
                if (vm != null)
                {
                    vm.HiddenText = HiddenText;
                    vm.BestCopyText = BestCopyText;
                    vm.TransferFormText = TransferFormText;
                    vm.OriginalText = OriginalText;
                    vm.IsSignaturePage = CurrentImage != null && CurrentImage.SignaturePage == true;
                    vm.IsLegalPage = CurrentImage != null && CurrentImage.LegalPage == true;
                }
            }
            // These notifications are raised even without a viewer, so the navigation buttons are
            // re-evaluated after every flag change.
            RaisePropertyChanged(() => SignatureVisible);
            RaisePropertyChanged(() => LegalVisible);
        }

        public DocumentImage CurrentImage
        {
            get { return _currentImage; }
            // SetHiddenText runs first so the labels follow the new image. The original-image
            // flags are set only when an image and a document are present and are cleared
            // otherwise.
            set
            {
                _currentImage = value;
                SetHiddenText();
                if (_currentImage != null && CurrentDocument != null && CurrentDocument.Document != null)
                {
                    // A null ImageSequence is treated as 0 in each of these lookups.
                    ImageViewerView.CurrentImageHasOriginalImage = CurrentDocument.Document.HasOriginalImage(_currentImage.ImageSequence ?? 0);
                    ImageViewerView.CurrentImageHasPureOriginalImage = CurrentDocument.Document.HasPureOriginalImage(_currentImage.ImageSequence ?? 0);
                    ImageViewerView.CurrentImageHasOriginalTransferFormImage = CurrentDocument.Document.HasOriginalTransferFormImage(_currentImage.ImageSequence ?? 0);
                    ImageViewerView.CurrentImageDeleted = _currentImage.Deleted ?? false;
                }
                else
                {
                    ImageViewerView.CurrentImageHasOriginalImage = false;
                    ImageViewerView.CurrentImageHasPureOriginalImage = false;
                    ImageViewerView.CurrentImageHasOriginalTransferFormImage = false;
                }
            }
        }

        /// <summary>
        /// Saves an annotation made in the viewer. The viewer's image type selects the regular
        /// branch or the transfer form branch; each branch finds the matching image by type name
        /// and sequence, and hands the original and annotated bytes to the document together with
        /// save properties built from the preferences.
        /// </summary>
        public void AnnotateImage(AnnotateImageEventArgs e)
        {
            if (e != null && e.ViewerGUID == ImageViewerGUID)
            {
                if (CurrentDocument.Document != null)
                {
                    // Regular image
                    if (this.ImageViewerView != null && this.ImageViewerView.ImageType != ViewerImageType.transferform
                        && this.ImageViewerView.ImageType != ViewerImageType.originaltransferform)
                    {
                        var additionalSaveProps = new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs);
                        var orderImage = CurrentDocument.Document.DocumentImages.Where(x => x.ImageType == Document.ImageTypeName(DocumentImageType.Normal)
                            && x.ImageSequence == e.ImageSequence).FirstOrDefault();
                                 
                        if (orderImage != null)
                        {
                            // Image bytes are fetched from the service only on the first
                            // annotation; later annotations keep the bytes already held.
                            if (orderImage.TempImageBytes == null)
                            {
                                orderImage.TempImageBytes = Main.Instance().OrderService.GetImage(orderImage);
                                //if bytes already gotten then just leave them albeit changed as we need the changes to be kept
                            }
                            // The save format is changed only when the event supplies one, so the
                            // image's existing format stays otherwise.
                            if (e.ImageSaveFormat.HasValue)
                                orderImage.SaveFormat = e.ImageSaveFormat;
                        }

                        // Called even when no matching image was found above; the document
                        // receives the bytes in either case.
                        CurrentDocument.Document.AddOriginalImageIfNecassry(e.OriginalBytes, e.AnnotatedBytes,
                            e.ImageSequence, additionalSaveProps);
                    }
                    else//transfers form
                    {
                        var transferFormImageSaveProps = new DocumentImageSaveProps(Main.Instance().GetSettingValue.Prefs);
                        var orderImage = CurrentDocument.Document.DocumentImages.Where(x => x.ImageType == Document.ImageTypeName(DocumentImageType.TransferForm)
                                                                            && x.ImageSequence == e.ImageSequence).FirstOrDefault();
                        if (orderImage != null)
                        {
                            // Same first-load rule as the regular branch, applied to the transfer
                            // form image.
                            if (orderImage.TempImageBytes == null)
                            {
                                orderImage.TempImageBytes = Main.Instance().OrderService.GetImage(orderImage);
                                //if bytes already gotten then just leave them albeit changed as we need the changes to be kept
                            }
                            if (e.ImageSaveFormat.HasValue)
                                orderImage.SaveFormat = e.ImageSaveFormat;
                        }

                        CurrentDocument.Document.AddOriginalTransferFormImageIfNecassry(e.OriginalBytes, e.AnnotatedBytes,
                         e.ImageSequence, transferFormImageSaveProps);
                    }

                    // Reloads the document image and then shows the annotated page, converting its
                    // one-based sequence to the zero-based viewer page.
                    GetDocumentImage(CurrentDocument.Document, false);
                    ImageViewerView.NavigateToPage(e.ImageSequence - 1);
                }
            }
        }
    }
}
